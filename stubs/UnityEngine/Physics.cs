// Stand-in for Unity's physics and renderers: 2D and 3D trigger boxes (OnTriggerEnter2D /
// OnTriggerEnter when two start to overlap), Physics.Raycast against 3D boxes, Rigidbody2D with
// velocity, gravity and AddForce (a body with a solid box comes to rest on a solid box below it),
// and OnBecameVisible / OnBecameInvisible against the main camera.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Simulates only box overlaps: 2D and 3D colliders, capsules included, are axis-aligned boxes
    /// sized by size times lossy scale, and a Rigidbody2D only falls and lands on solid boxes below
    /// it, with no other collision response.
    /// </summary>
    public struct Bounds
    {
        public Vector3 center, size;
        public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
        public Vector3 min { get { return center - size / 2f; } }
        public Vector3 max { get { return center + size / 2f; } }
        internal bool Overlaps(Bounds o, bool useZ)
        {
            return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y
                && (!useZ || (min.z <= o.max.z && max.z >= o.min.z));
        }

        /// <summary>A box of the given size, scaled as the transform is, at its position plus offset.</summary>
        internal static Bounds Box(Transform t, Vector3 offset, Vector3 size)
        {
            Vector3 s = t.lossyScale;
            return new Bounds(t.position + offset, new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)));
        }
    }

    public class Collider2D : Behaviour
    {
        /// <summary>
        /// isTrigger starts true here, while Unity's Collider2D starts with it false.
        /// </summary>
        public bool isTrigger = true;
        public Vector2 size = Vector2.one;
        public Bounds bounds { get { return Bounds.Box(transform, Vector3.zero, size); } }
    }
    public class BoxCollider2D : Collider2D { }

    public class Collider : Behaviour
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        public Bounds bounds { get { return Bounds.Box(transform, center, size); } }
    }
    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
        public float gravityScale = 1f;
        public bool isKinematic;
        Vector2 force;
        public void AddForce(Vector2 f) { force += f; }
        internal void Step(float dt)
        {
            if (isKinematic) { force = Vector2.zero; return; }
            velocity += Physics2D.gravity * gravityScale * dt + force * dt;
            force = Vector2.zero;
            transform.position += (Vector3)(velocity * dt);
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
        public Transform transform { get { return collider == null ? null : collider.transform; } }
    }

    public static class Physics2D
    {
        public static Vector2 gravity = new Vector2(0, -9.81f);
    }

    public static class Physics
    {
        static readonly HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();
        static readonly Dictionary<Renderer, bool> seen = new Dictionary<Renderer, bool>();

        static Physics()
        {
            Engine.AfterFixedStep += Step;
            Engine.AfterLateUpdate += Visibility;
            Engine.SceneUnloading += () => { touching.Clear(); seen.Clear(); };
        }

        /// <summary>Hooks the physics and visibility steps into the frame loop.</summary>
        public static void Init() { }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            Vector3 d = direction.normalized;
            foreach (Collider c in Active<Collider>())
            {
                Bounds b = c.bounds;
                // tmin starts at 0, so a ray whose origin is inside a box hits it at distance 0,
                // while Unity's Raycast does not detect colliders it starts inside.
                float tmin = 0, tmax = maxDistance;
                bool miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = axis == 0 ? origin.x : axis == 1 ? origin.y : origin.z;
                    float dir = axis == 0 ? d.x : axis == 1 ? d.y : d.z;
                    float lo = axis == 0 ? b.min.x : axis == 1 ? b.min.y : b.min.z;
                    float hi = axis == 0 ? b.max.x : axis == 1 ? b.max.y : b.max.z;
                    if (Math.Abs(dir) < 1e-8f) { if (o < lo || o > hi) miss = true; continue; }
                    float t1 = (lo - o) / dir, t2 = (hi - o) / dir;
                    tmin = Math.Max(tmin, Math.Min(t1, t2));
                    tmax = Math.Min(tmax, Math.Max(t1, t2));
                    if (tmin > tmax) miss = true;
                }
                if (!miss && tmin < hit.distance) hit = new RaycastHit { collider = c, distance = tmin };
            }
            return hit.collider != null;
        }

        /// <summary>The components of that type on active objects (scripts and colliders only when enabled).</summary>
        static List<T> Active<T>() where T : Component
        {
            return Engine.Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<T>()).Where(c => !(c is Behaviour b) || b.enabled).ToList();
        }

        static void Step()
        {
            foreach (Rigidbody2D rb in Active<Rigidbody2D>())
            {
                rb.Step(Time.fixedDeltaTime);
                Land(rb);
            }
            // Both objects get the message for any overlapping pair, trigger or not and with no
            // Rigidbody needed, unlike Unity, which needs a trigger and a Rigidbody in the pair;
            // no OnTriggerStay or OnTriggerExit is ever sent.
            Contacts(Active<Collider2D>().Cast<Behaviour>().ToList(), false, "OnTriggerEnter2D");
            Contacts(Active<Collider>().Cast<Behaviour>().ToList(), true, "OnTriggerEnter");
        }

        /// <summary>A body with a solid (non-trigger) box falling onto another solid box comes to rest on it.</summary>
        static void Land(Rigidbody2D rb)
        {
            Collider2D own = rb.GetComponents<Collider2D>().FirstOrDefault(c => !c.isTrigger && c.enabled);
            if (own == null || rb.velocity.y > 0) return;
            foreach (Collider2D c in Active<Collider2D>())
            {
                Bounds a = own.bounds, b = c.bounds;
                if (c.isTrigger || c.gameObject == rb.gameObject || !a.Overlaps(b, false) || a.center.y < b.center.y) continue;
                rb.transform.position += new Vector3(0, b.max.y - a.min.y, 0);
                rb.velocity = new Vector2(rb.velocity.x, 0);
            }
        }

        static void Contacts(List<Behaviour> colliders, bool is3D, string message)
        {
            var now = new List<(Behaviour, Behaviour)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Behaviour a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject) continue;
                    Bounds ba = is3D ? ((Collider)a).bounds : ((Collider2D)a).bounds, bb = is3D ? ((Collider)b).bounds : ((Collider2D)b).bounds;
                    if (ba.Overlaps(bb, is3D)) now.Add((a, b));
                }
            foreach (var pair in touching.Where(p => p.Item1 is Collider == is3D).ToList())
                if (!now.Contains(((Behaviour)pair.Item1, (Behaviour)pair.Item2))) touching.Remove(pair);
            foreach (var (a, b) in now)
            {
                if (!touching.Add((a, b))) continue;
                if (a.destroyed || b.destroyed || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy) continue;
                Engine.Message(a.gameObject, message, b);
                if (!b.destroyed && b.gameObject.activeInHierarchy && !a.destroyed) Engine.Message(b.gameObject, message, a);
            }
        }

        static void Visibility()
        {
            Camera cam = Camera.main;
            if (cam == null) return;
            Vector3 c = cam.transform.position;
            float h = cam.orthographicSize, w = h * cam.aspect;
            // Only the main camera's orthographic x/y rectangle counts, unlike Unity, where being
            // seen by any camera, the scene view included, makes a renderer visible.
            foreach (Renderer r in Active<Renderer>())
            {
                Bounds b = r.bounds;
                bool visible = b.max.x >= c.x - w && b.min.x <= c.x + w && b.max.y >= c.y - h && b.min.y <= c.y + h;
                seen.TryGetValue(r, out bool was);
                if (visible == was) continue;
                seen[r] = visible;
                Engine.Message(r.gameObject, visible ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public class Material
    {
        public Vector2 mainTextureOffset;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public Vector3 size = Vector3.one;
        public Bounds bounds { get { return Bounds.Box(transform, Vector3.zero, new Vector3(size.x, size.y, 0)); } }
        internal override Component CloneComponent()
        {
            Renderer r = (Renderer)base.CloneComponent();
            r.material = new Material { mainTextureOffset = material.mainTextureOffset };
            return r;
        }
    }
    public class SpriteRenderer : Renderer { }
    public class MeshRenderer : Renderer { }
}
