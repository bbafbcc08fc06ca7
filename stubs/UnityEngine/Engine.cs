// Stand-in for the Unity player loop: scenes by build index (built by the host's registered
// builders), Awake/OnEnable/Start, FixedUpdate in 0.02 s steps, Update, coroutines, Invoke,
// animators, LateUpdate, Destroy at frame end, RuntimeInitializeOnLoadMethod, and the application
// messages (focus and pause at launch, quit).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<int, Action> builders = new Dictionary<int, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<(MonoBehaviour owner, string method, float at)> invokes = new List<(MonoBehaviour, string, float)>();
        static readonly List<Object> destroys = new List<Object>();
        static int pendingScene = -1;
        static AsyncOperation pendingOperation;
        static bool runtimeInitDone;
        static float fixedAccumulator;

        public static bool Building { get; private set; }
        public static bool QuitRequested { get; set; }
        /// <summary>Set by the host as the app starts: after the first Start calls, the active scripts
        /// get OnApplicationFocus(true) and OnApplicationPause(false), as Unity sends them.</summary>
        public static bool Launching { get; set; }
        /// <summary>Called after each physics step (set by the physics stand-in).</summary>
        public static event Action AfterFixedStep;
        /// <summary>Called once a frame after LateUpdate (visibility callbacks).</summary>
        public static event Action AfterLateUpdate;
        /// <summary>Called before a scene is loaded, to clear per-scene state of stand-ins.</summary>
        public static event Action SceneUnloading;
        /// <summary>Called at the end of each frame with its real length (audio).</summary>
        public static event Action<float> AfterFrame;

        public static IEnumerable<GameObject> Objects { get { return objects.Where(g => !g.destroyed && !g.isPrefab).ToList(); } }

        public static void RegisterScene(int buildIndex, Action builder) { builders[buildIndex] = builder; }

        /// <summary>Marks a built object as an asset: out of the scene, a source for Instantiate.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in go.Subtree()) g.isPrefab = true;
            return go;
        }

        internal static void Register(GameObject go) { objects.Add(go); }

        /// <summary>Unloads the current scene and builds the one at buildIndex at once.</summary>
        public static void LoadScene(int buildIndex)
        {
            if (!builders.ContainsKey(buildIndex)) throw new ArgumentException("Scene " + buildIndex + " is not registered");
            SceneUnloading?.Invoke();
            foreach (GameObject g in objects.ToList()) if (!g.destroyed) Unload(g);
            objects.RemoveAll(g => g.destroyed);
            invokes.Clear();
            destroys.Clear();
            fixedAccumulator = 0;
            Application.loadedLevel = buildIndex;
            Building = true;
            try { builders[buildIndex](); }
            finally { Building = false; }
            foreach (GameObject g in objects.ToList()) if (g.activeInHierarchy) AwakeObject(g);
            if (!runtimeInitDone)
            {
                runtimeInitDone = true;
                foreach (MethodInfo m in AppDomain.CurrentDomain.GetAssemblies()
                    .Where(a => a.GetReferencedAssemblies().Any(r => r.Name == typeof(Engine).Assembly.GetName().Name)).SelectMany(SafeTypes)
                    .SelectMany(t => t.GetMethods(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    .Where(m => m.GetCustomAttribute<RuntimeInitializeOnLoadMethodAttribute>() != null))
                    Call(null, m, null);
            }
        }

        static IEnumerable<Type> SafeTypes(Assembly a)
        {
            try { return a.GetTypes(); } catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null); }
        }

        internal static void RequestLoad(int buildIndex, AsyncOperation op)
        {
            pendingScene = buildIndex;
            pendingOperation = op;
        }

        /// <summary>Plays one frame of frameTime real seconds.</summary>
        public static void Frame(float frameTime = 1f / 60f)
        {
            Time.BeginFrame(frameTime);
            StartPending();
            if (Launching)
            {
                Launching = false;
                CallAll("OnApplicationFocus", true);
                CallAll("OnApplicationPause", false);
            }
            fixedAccumulator += Time.deltaTime;
            while (fixedAccumulator >= Time.fixedDeltaTime - 1e-6f)
            {
                fixedAccumulator -= Time.fixedDeltaTime;
                Time.inFixedStep = true;
                CallAll("FixedUpdate");
                AfterFixedStep?.Invoke();
                Time.inFixedStep = false;
            }
            CallAll("Update");
            RunCoroutines();
            RunInvokes();
            foreach (Animator a in Behaviours().OfType<Animator>().ToList())
                if (a.isActiveAndEnabled && !a.destroyed) a.Tick(Time.deltaTime);
            CallAll("LateUpdate");
            AfterLateUpdate?.Invoke();
            RunDestroys();
            AfterFrame?.Invoke(frameTime);
            Input.EndFrame();
            if (pendingScene >= 0)
            {
                int scene = pendingScene;
                AsyncOperation op = pendingOperation;
                pendingScene = -1;
                pendingOperation = null;
                LoadScene(scene);
                if (op != null) op.isDone = true;
            }
        }

        /// <summary>Plays the given number of seconds at 60 frames a second.</summary>
        public static void Run(float seconds)
        {
            int frames = (int)Math.Round(seconds * 60f);
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        static IEnumerable<Behaviour> Behaviours()
        {
            return objects.ToList().Where(g => !g.destroyed && !g.isPrefab).SelectMany(g => g.components.ToList()).OfType<Behaviour>();
        }

        static void StartPending()
        {
            for (int pass = 0; pass < 10; pass++)
            {
                var pending = Behaviours().OfType<MonoBehaviour>().Where(b => !b.started && b.awoken && !b.destroyed && b.isActiveAndEnabled).ToList();
                if (pending.Count == 0) return;
                foreach (MonoBehaviour b in pending)
                {
                    if (b.started || b.destroyed || !b.isActiveAndEnabled) continue;
                    b.started = true;
                    MethodInfo m = FindMethod(b.GetType(), "Start");
                    if (m != null && m.GetParameters().Length == 0) Deliver(b, m, null);
                }
            }
        }

        /// <summary>Calls that message method (with arg, if given) on every active, started script.</summary>
        public static void CallAll(string name, object arg = null)
        {
            foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>().ToList())
            {
                if (b.destroyed || !b.started || !b.isActiveAndEnabled) continue;
                MethodInfo m = FindMethod(b.GetType(), name);
                if (m != null && m.GetParameters().Length == (arg == null ? 0 : 1)) Call(b, m, arg == null ? null : new[] { arg });
            }
        }

        /// <summary>Calls a message method (e.g. OnTriggerEnter2D) on the object's enabled scripts.</summary>
        public static void Message(GameObject go, string name, object arg = null)
        {
            if (go == null || !go.activeInHierarchy) return;
            foreach (Component c in go.components.ToList())
            {
                // Disabled scripts are skipped, unlike Unity, which also sends collision and
                // trigger messages to disabled MonoBehaviours.
                if (!(c is MonoBehaviour b) || b.destroyed || !b.enabled) continue;
                MethodInfo m = FindMethod(c.GetType(), name);
                if (m != null) Deliver(b, m, arg);
            }
        }

        /// <summary>Calls a script's message method, with arg if it takes one; an IEnumerator it
        /// returns runs as a coroutine, as Unity does.</summary>
        internal static void Deliver(MonoBehaviour b, MethodInfo m, object arg)
        {
            object r = Call(b, m, m.GetParameters().Length == 0 ? null : new[] { arg });
            if (r is IEnumerator routine) b.StartCoroutine(routine);
        }

        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
            {
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .Where(m => m.Name == name && m.GetParameters().Length <= 1).OrderBy(m => m.GetParameters().Length).FirstOrDefault();
                if (found != null) break;
            }
            methods[(type, name)] = found;
            return found;
        }

        internal static object Call(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
                return null;
            }
        }

        // ---- lifecycle of objects ----

        static void AwakeObject(GameObject g)
        {
            foreach (Behaviour b in g.components.OfType<Behaviour>().ToList()) AwakeBehaviour(b);
        }

        static void AwakeBehaviour(Behaviour b)
        {
            if (b.destroyed) return;
            if (!b.awoken)
            {
                b.awoken = true;
                if (b is MonoBehaviour) { MethodInfo m = FindMethod(b.GetType(), "Awake"); if (m != null) Call(b, m, null); }
            }
            if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) EnableBehaviour(b);
        }

        static void EnableBehaviour(Behaviour b)
        {
            b.onEnableCalled = true;
            b.OnEngineEnable();
            if (b is MonoBehaviour) { MethodInfo m = FindMethod(b.GetType(), "OnEnable"); if (m != null) Call(b, m, null); }
        }

        static void DisableBehaviour(Behaviour b)
        {
            if (!b.onEnableCalled) return;
            b.onEnableCalled = false;
            if (b is MonoBehaviour mb)
            {
                MethodInfo m = FindMethod(b.GetType(), "OnDisable");
                if (m != null) Call(b, m, null);
            }
        }

        internal static void ActivationChanged(GameObject g, bool nowActive)
        {
            if (Building || g.isPrefab) return;
            if (nowActive) AwakeObject(g);
            else
                foreach (Behaviour b in g.components.OfType<Behaviour>().ToList())
                {
                    if (b is MonoBehaviour mb) mb.StopAllCoroutines();
                    if (b.enabled) DisableBehaviour(b);
                }
        }

        internal static void EnabledChanged(Behaviour b, bool enabled)
        {
            if (b.gameObject.isPrefab) return;
            if (enabled) AwakeBehaviour(b); else DisableBehaviour(b);
        }

        internal static void ComponentAdded(Component c)
        {
            if (!Building && c is Behaviour b && c.gameObject.activeInHierarchy) AwakeBehaviour(b);
        }

        internal static Object Clone(Object original, Vector3? position, Quaternion? rotation)
        {
            GameObject source = original as GameObject ?? ((Component)original).gameObject;
            var map = new Dictionary<object, object>();
            bool wasBuilding = Building;
            Building = true;
            GameObject copy;
            try { copy = CloneTree(source, null, map); }
            finally { Building = wasBuilding; }
            copy.name = source.name + "(Clone)";
            foreach (Component c in map.Values.OfType<Component>().ToList()) Remap(c, map);
            if (position.HasValue) copy.transform.position = position.Value;
            if (rotation.HasValue) copy.transform.rotation = rotation.Value;
            if (!Building)
                foreach (GameObject g in copy.Subtree().ToList()) if (g.activeInHierarchy) AwakeObject(g);
            return original is GameObject ? copy : (Object)map[original];
        }

        static GameObject CloneTree(GameObject src, Transform parent, Dictionary<object, object> map)
        {
            GameObject dst = new GameObject(src.name, src.transform is RectTransform ? new[] { typeof(RectTransform) } : Type.EmptyTypes);
            dst.tag = src.tag;
            dst.selfActive = src.selfActive;
            map[src] = dst;
            Transform st = src.transform, dt = dst.transform;
            map[st] = dt;
            dt.localPosition = st.localPosition;
            dt.localRotation = st.localRotation;
            dt.localScale = st.localScale;
            if (parent != null) { dt.parentTransform = parent; parent.children.Add(dt); }
            foreach (Component c in src.components.Skip(1).Where(c => !c.destroyed))
            {
                // Every field is copied, private and non-serialized ones included, unlike Unity's
                // Instantiate, which copies only serialized fields.
                Component copy = c.CloneComponent();
                copy.gameObject = dst;
                dst.components.Add(copy);
                map[c] = copy;
            }
            foreach (Transform child in st.children.ToList()) if (!child.gameObject.destroyed) CloneTree(child.gameObject, dt, map);
            return dst;
        }

        static void Remap(Component c, Dictionary<object, object> map)
        {
            for (Type t = c.GetType(); t != null && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    object v = f.GetValue(c);
                    if (v == null) continue;
                    if (v is Object && map.TryGetValue(v, out object mapped)) f.SetValue(c, mapped);
                    else if (v is Array arr && typeof(Object).IsAssignableFrom(arr.GetType().GetElementType()))
                    {
                        Array copy = (Array)arr.Clone();
                        for (int i = 0; i < copy.Length; i++)
                            if (copy.GetValue(i) != null && map.TryGetValue(copy.GetValue(i), out object m)) copy.SetValue(m, i);
                        f.SetValue(c, copy);
                    }
                }
        }

        /// <summary>Destroys the object at the end of this frame.</summary>
        internal static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null)) return;
            destroys.Add(obj);
        }

        /// <summary>Disables the object's scripts (if it was active) and marks it and its components destroyed.</summary>
        static void Unload(GameObject g)
        {
            // Only OnDisable is reached here, through ActivationChanged, and OnDestroy is never
            // called. Unity instead calls OnDestroy on the awoken scripts of an object that is
            // destroyed or whose scene unloads.
            if (g.activeInHierarchy) ActivationChanged(g, false);
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
        }

        static void RunDestroys()
        {
            foreach (Object obj in destroys.ToList())
            {
                destroys.Remove(obj);
                if (obj.destroyed) continue;
                if (obj is GameObject go)
                {
                    foreach (GameObject g in go.Subtree().ToList()) Unload(g);
                    go.transform.parentTransform?.children.Remove(go.transform);
                    objects.RemoveAll(g => g.destroyed);
                }
                else if (obj is Component c)
                {
                    // A destroyed component only has its coroutines stopped and gets OnDisable. As
                    // with whole objects, no OnDestroy is sent, unlike Unity.
                    if (c is Behaviour b) { if (b is MonoBehaviour mb) mb.StopAllCoroutines(); DisableBehaviour(b); }
                    c.destroyed = true;
                    c.gameObject.components.Remove(c);
                }
            }
        }

        // ---- coroutines and Invoke ----

        internal static void Step(Coroutine co)
        {
            while (!co.done)
            {
                if (co.owner.destroyed) { co.done = true; break; }
                IEnumerator top = co.stack.Peek();
                bool more;
                try { more = top.MoveNext(); }
                catch (Exception e) { Debug.LogException(e); more = false; co.stack.Clear(); }
                if (!more)
                {
                    if (co.stack.Count > 0) co.stack.Pop();
                    if (co.stack.Count == 0) { co.done = true; break; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { co.stack.Push(nested); continue; }
                co.waitingOn = y;
                co.resumeFrame = Time.frameCount + 1;
                if (y is WaitForSeconds w) co.resumeTime = Time.time + w.seconds;
                break;
            }
            if (co.done) co.owner.coroutines.Remove(co);
        }

        static void RunCoroutines()
        {
            foreach (MonoBehaviour b in Behaviours().OfType<MonoBehaviour>().ToList())
                foreach (Coroutine co in b.coroutines.ToList())
                {
                    if (co.done || b.destroyed || !b.gameObject.activeInHierarchy) continue;
                    if (Time.frameCount < co.resumeFrame) continue;
                    object w = co.waitingOn;
                    if (w is WaitForSeconds && Time.time + 1e-5f < co.resumeTime) continue;
                    if (w is Coroutine other && !other.done) continue;
                    if (w is AsyncOperation op && !op.isDone) continue;
                    Step(co);
                }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add((owner, method, Time.time + delay));
        }
        internal static void CancelInvoke(MonoBehaviour owner)
        {
            invokes.RemoveAll(i => i.owner == owner);
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToList())
            {
                if (inv.at > Time.time + 1e-5f || !invokes.Contains(inv)) continue;
                invokes.Remove(inv);
                if (inv.owner.destroyed) continue;
                MethodInfo m = FindMethod(inv.owner.GetType(), inv.method);
                if (m != null) Call(inv.owner, m, null);
            }
        }
    }
}
