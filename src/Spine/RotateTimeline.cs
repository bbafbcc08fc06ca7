namespace Spine {
	public class RotateTimeline : CurveTimeline {
		protected const int PREV_FRAME_TIME = -2;
		protected const int FRAME_VALUE = 1;

		internal int boneIndex;
		internal float[] frames; // time, angle, ...

		public RotateTimeline (int frameCount)
			: base(frameCount) {
			// Two floats per key frame, time then angle, so 3 frames take 6 entries.
			frames = new float[frameCount << 1];
		}

		/// <summary>Sets the bone index that is changed by this timeline.</summary>
		public int BoneIndex {
			get {
				return boneIndex;
			}
			set {
				this.boneIndex = value;
			}
		}

		/// <summary>The time in seconds and degrees for each frame.</summary>
		public float[] Frames {
			get {
				return frames;
			}
			set {
				this.frames = value;
			}
		}

		/// <summary>Sets the time in seconds and the angle in degrees for the specified key frame.</summary>
		public void SetFrame (int frameIndex, float time, float angle) {
			frameIndex <<= 1;
			frames[frameIndex] = time;
			frames[frameIndex + FRAME_VALUE] = angle;
		}

		override public void Apply (Skeleton skeleton, float lastTime, float time, ExposedList<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones.Items[boneIndex];

			if (time >= frames[frames.Length - 2]) { // Time is after last frame.
				// The difference is wrapped into -180..180 so the bone turns the short way: going
				// from 170 to -170 it moves +20, not -340.
				float amount = bone.data.rotation + frames[frames.Length - 1] - bone.rotation;
				while (amount > 180) amount -= 360;
				while (amount < -180) amount += 360;
				bone.rotation += amount * alpha;
				return;
			}

			// Interpolate between the previous frame and the current frame.
			int frame = Animation.binarySearch(frames, time, 2);
			float prevRotation = frames[frame - 1];
			float frameTime = frames[frame];
			// With the previous key at 1s, this key at 2s and time 1.25s, percent is 0.25.
			float percent = 1 - (time - frameTime) / (frames[frame + PREV_FRAME_TIME] - frameTime);
			// The curve index is the segment that starts at the previous key. percent is clamped
			// to 0..1 first.
			percent = GetCurvePercent((frame >> 1) - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			float amount2 = frames[frame + FRAME_VALUE] - prevRotation;
			while (amount2 > 180) amount2 -= 360;
			while (amount2 < -180) amount2 += 360;
			amount2 = bone.data.rotation + (prevRotation + amount2 * percent) - bone.rotation;
			while (amount2 > 180) amount2 -= 360;
			while (amount2 < -180) amount2 += 360;
			bone.rotation += amount2 * alpha;
		}
	}
}
