// Stand-in for the Spine runtime (not served by any registry): the skeleton data the project's
// timelines act on (Skeleton, Bone, BoneData, ExposedList, Event, Animation.binarySearch,
// CurveTimeline, TranslateTimeline), and SkeletonAnimation playing named animations whose lengths
// the scene gives, raising Complete when one ends.
using System.Collections.Generic;
using UnityEngine;

namespace Spine
{
    public class ExposedList<T>
    {
        public T[] Items = new T[0];
    }

    public class Event { }

    public class BoneData
    {
        public float x, y, rotation, scaleX = 1, scaleY = 1;
    }

    public class Bone
    {
        public BoneData data;
        public float x, y, rotation, scaleX, scaleY;
        public Bone(BoneData data) { this.data = data; x = data.x; y = data.y; rotation = data.rotation; scaleX = data.scaleX; scaleY = data.scaleY; }
    }

    public class Skeleton
    {
        public ExposedList<Bone> bones = new ExposedList<Bone>();
        public float a = 1;
    }

    public abstract class Timeline
    {
        public abstract void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha);
    }

    /// <summary>A keyed timeline; segments between keys are interpolated linearly.</summary>
    public abstract class CurveTimeline : Timeline
    {
        /// <summary>
        /// The frame count is dropped and no curves are stored, so GetCurvePercent returns percent
        /// unchanged; Spine's CurveTimeline keeps a linear, stepped or Bezier curve for each
        /// segment.
        /// </summary>
        protected CurveTimeline(int frameCount) { }
        public float GetCurvePercent(int frameIndex, float percent) { return percent; }
    }

    public class Animation
    {
        /// <summary>The index of the first key (keys are step floats apart) whose time is after target.</summary>
        public static int binarySearch(float[] values, float target, int step)
        {
            int low = 0, high = values.Length / step - 1;
            while (low < high)
            {
                int mid = (low + high) / 2;
                if (values[mid * step] <= target) low = mid + 1; else high = mid;
            }
            return low * step;
        }
    }

    /// <summary>Keys of time, x, y; the bone is moved to its setup position plus the key.</summary>
    public class TranslateTimeline : CurveTimeline
    {
        protected internal int boneIndex;
        protected internal float[] frames;
        public TranslateTimeline(int frameCount) : base(frameCount) { frames = new float[frameCount * 3]; }
        public void SetFrame(int frameIndex, float time, float x, float y)
        {
            frameIndex *= 3;
            frames[frameIndex] = time;
            frames[frameIndex + 1] = x;
            frames[frameIndex + 2] = y;
        }
        public override void Apply(Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha)
        {
            if (time < frames[0]) return;
            Bone bone = skeleton.bones.Items[boneIndex];
            float kx, ky;
            if (time >= frames[frames.Length - 3]) { kx = frames[frames.Length - 2]; ky = frames[frames.Length - 1]; }
            else
            {
                int frame = Animation.binarySearch(frames, time, 3);
                float t0 = frames[frame - 3], t1 = frames[frame];
                float p = GetCurvePercent(frame / 3 - 1, (time - t0) / (t1 - t0));
                kx = frames[frame - 2] + (frames[frame + 1] - frames[frame - 2]) * p;
                ky = frames[frame - 1] + (frames[frame + 2] - frames[frame - 1]) * p;
            }
            bone.x += (bone.data.x + kx - bone.x) * alpha;
            bone.y += (bone.data.y + ky - bone.y) * alpha;
        }
    }

    public class TrackEntry
    {
        public string animationName;
        public bool loop;
        public float timeScale = 1f;
        internal float time, duration;
    }

    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry entry);
        public event TrackEntryDelegate Complete;
        internal readonly Dictionary<string, float> durations = new Dictionary<string, float>();
        readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

        public TrackEntry SetAnimation(int track, string animationName, bool loop)
        {
            TrackEntry e = new TrackEntry { animationName = animationName, loop = loop };
            // A name the scene gave no length for plays for 1 second here, where Spine's
            // SetAnimation throws for an animation the skeleton data does not have.
            e.duration = durations.TryGetValue(animationName, out float d) ? d : 1f;
            tracks[track] = e;
            return e;
        }
        public TrackEntry GetCurrent(int track) { return tracks.TryGetValue(track, out TrackEntry e) ? e : null; }

        internal void Update(float delta)
        {
            foreach (TrackEntry e in new List<TrackEntry>(tracks.Values))
            {
                if (e.time >= e.duration && !e.loop) continue;
                e.time += delta * e.timeScale;
                if (e.time >= e.duration)
                {
                    if (e.loop) e.time -= e.duration;
                    Complete?.Invoke(e);
                }
            }
        }
    }
}

/// <summary>Stand-in for spine-unity's SkeletonAnimation component.</summary>
public class SkeletonAnimation : MonoBehaviour
{
    public Spine.AnimationState state = new Spine.AnimationState();
    public Spine.Skeleton skeleton = new Spine.Skeleton();
    public float timeScale = 1f;
    /// <summary>
    /// This stub's AnimationName is read-only, unlike spine-unity's, whose setter also starts the
    /// named animation.
    /// </summary>
    public string AnimationName { get { Spine.TrackEntry e = state.GetCurrent(0); return e == null ? null : e.animationName; } }

    /// <summary>The host's part: the length in seconds of a named animation.</summary>
    public SkeletonAnimation WithAnimation(string name, float seconds)
    {
        state.durations[name] = seconds;
        return this;
    }

    void Update() { state.Update(Time.deltaTime * timeScale); }

    internal override Component CloneComponent()
    {
        SkeletonAnimation copy = (SkeletonAnimation)base.CloneComponent();
        copy.state = new Spine.AnimationState();
        foreach (var d in state.durations) copy.state.durations[d.Key] = d.Value;
        copy.skeleton = new Spine.Skeleton();
        return copy;
    }
}
