// Stand-in for Unity's Animator: bool parameters, the current state, and the clips a scene gives
// it ("when bool B turns true, enter state S and after L seconds send M to the object", which is
// how Unity's animation events reach the scripts). Parameters reset when the object is enabled.
using System.Collections.Generic;

namespace UnityEngine
{
    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string name) { return state == name; }
    }

    public class Animator : Behaviour
    {
        class Clip { public string when, state, message; public float length; }

        List<Clip> clips = new List<Clip>();
        Dictionary<string, bool> bools = new Dictionary<string, bool>();
        List<string> raised = new List<string>();
        Clip current;
        string state = "";
        float stateTime;
        bool eventSent;

        /// <summary>The host's part: a clip entered when the bool turns true (with no bool: the default
        /// state, entered when the object is enabled).</summary>
        public Animator AddClip(string whenBoolTrue, string stateName, float length, string eventMessage)
        {
            clips.Add(new Clip { when = whenBoolTrue, state = stateName, length = length, message = eventMessage });
            return this;
        }

        public void SetBool(string name, bool value)
        {
            bools.TryGetValue(name, out bool old);
            bools[name] = value;
            if (value && !old) raised.Add(name);
        }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool v) && v; }
        public void Play(string stateName) { Enter(new Clip { state = stateName }); }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer)
        {
            return new AnimatorStateInfo { state = state };
        }
        public string CurrentState { get { return state; } }

        void Enter(Clip clip)
        {
            current = clip;
            state = clip.state;
            stateTime = 0;
            eventSent = false;
        }

        internal void Tick(float dt)
        {
            if (raised.Count > 0)
            {
                List<string> names = raised;
                raised = new List<string>();
                foreach (string n in names)
                    if (GetBool(n)) foreach (Clip c in clips) if (c.when == n) Enter(c);
            }
            if (current == null) return;
            stateTime += dt;
            if (!eventSent && stateTime >= current.length)
            {
                eventSent = true;
                if (current.message != null) gameObject.SendMessage(current.message, null, SendMessageOptions.RequireReceiver);
            }
        }

        internal override void OnEngineEnable()
        {
            bools = new Dictionary<string, bool>();
            raised = new List<string>();
            current = null;
            state = "";
            foreach (Clip c in clips) if (c.when == null) Enter(c);
        }

        internal override Component CloneComponent()
        {
            Animator a = (Animator)base.CloneComponent();
            a.bools = new Dictionary<string, bool>();
            a.raised = new List<string>();
            a.clips = new List<Clip>(clips);
            return a;
        }
    }
}
