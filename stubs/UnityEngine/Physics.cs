// Stand-in for the Unity engine's physics, plain: box colliders (oriented by their transform), the character
// controller (an upright box swept against the solid boxes), rigidbodies integrated each physics step, trigger
// enter/exit between a moving collider and a trigger, and ray casts against boxes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Behaviour
    {
        static int ids;
        internal readonly int id = ++ids;
        public bool isTrigger;

        public Collider() => Physics.colliders.Add(this);

        // The collider's shape in world space; inflate grows it on every side.
        internal virtual Box Shape(float inflate = 0f) => Box.Aligned(transform.position, Vector3.one * inflate);
        // A quick test for the broad phase: whether the shape may come within reach of p.
        internal bool Within(Vector3 p, float reach) => (transform.position - p).magnitude <= reach + Bound(transform.lossyScale);
        internal virtual float Bound(Vector3 s) => 0f;
        internal bool Live => this && enabled && gameObject.activeInHierarchy && !gameObject.IsAsset;
        // A collider that takes part in trigger events by moving: a character controller, or one on a rigidbody's object.
        internal bool Mover => this is CharacterController || GetComponent<Rigidbody>() != null;

        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            isTrigger = ((Collider)original).isTrigger;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        // The object's transform applied to center and size: an oriented box.
        internal override Box Shape(float inflate = 0f)
        {
            Transform t = transform;
            Quaternion q = t.rotation;
            Vector3 s = t.lossyScale;
            return new Box
            {
                c = t.TransformPoint(center),
                u0 = (q * Vector3.right).normalized,
                u1 = (q * Vector3.up).normalized,
                u2 = (q * Vector3.forward).normalized,
                h = new Vector3(Mathf.Abs(size.x * s.x) * 0.5f + inflate, Mathf.Abs(size.y * s.y) * 0.5f + inflate,
                    Mathf.Abs(size.z * s.z) * 0.5f + inflate),
            };
        }

        internal override float Bound(Vector3 s) => Vector3.Scale(center, s).magnitude + Vector3.Scale(size, s).magnitude * 0.5f;

        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            var o = (BoxCollider)original;
            center = o.center;
            size = o.size;
        }
    }

    public class CharacterController : Collider
    {
        public float radius = 0.5f;
        public float height = 2f;
        public Vector3 center;

        // An upright box, 2*radius wide and deep and max(height, 2*radius) high, scaled by lossyScale; it does not
        // turn with the object.
        internal override Box Shape(float inflate = 0f)
        {
            Vector3 s = transform.lossyScale;
            float r = radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Abs(s.z));
            float hy = Mathf.Max(height * Mathf.Abs(s.y) * 0.5f, r);
            return Box.Aligned(transform.position + Vector3.Scale(center, s), new Vector3(r + inflate, hy + inflate, r + inflate));
        }

        // Sweeps the box along motion, stopping a skin short of the first solid box met and sliding along it; then sends
        // OnControllerColliderHit for each box touched and updates this controller's trigger pairs.
        public void Move(Vector3 motion)
        {
            if (!Live) return;
            Box me = Shape();
            Vector3 start = me.c;
            var solids = Physics.Solids(this, me, motion);
            var touched = new List<(BoxCollider box, Vector3 normal)>();
            // Pushed out of any box that overlaps at the start (a box that moved onto it, or a controller grown inside one).
            for (int pass = 0; pass < 3; pass++)
            {
                bool moved = false;
                foreach (var (box, shape) in solids)
                {
                    float gap = Physics.Gap(me, shape, out Vector3 n);
                    if (gap >= 0f) continue;
                    me.c += n * (Physics.Skin - gap);
                    touched.Add((box, n));
                    moved = true;
                }
                if (!moved) break;
            }
            Vector3 rest = motion;
            for (int i = 0; i < 4 && rest.sqrMagnitude > 1e-14f; i++)
            {
                float first = 1f + 1e-6f;
                var hits = new List<(BoxCollider, Vector3)>();
                foreach (var (box, shape) in solids)
                {
                    if (!Physics.Sweep(me, shape, rest, out float t, out Vector3 n)) continue;
                    if (t < first - 1e-5f) { first = t; hits.Clear(); }
                    if (t <= first + 1e-5f) hits.Add((box, n));
                }
                if (hits.Count == 0) { me.c += rest; break; }
                me.c += rest * first;
                rest *= 1f - first;
                foreach (var (box, n) in hits)
                {
                    touched.Add((box, n));
                    float into = Vector3.Dot(rest, n);
                    if (into < 0f) rest -= n * into;
                }
            }
            transform.position += me.c - start;
            // One hit per box touched, in the order met, with its last normal.
            foreach (var g in touched.GroupBy(x => x.box.id).ToList())
            {
                var (box, n) = g.Last();
                if (!box) continue;
                var hit = new ControllerColliderHit { collider = box, controller = this, point = box.Shape().Closest(me.c), normal = n };
                Engine.Send(gameObject, "OnControllerColliderHit", hit);
            }
            Physics.UpdateTriggers(this);
        }

        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            base.CopyFrom(original, map);
            var o = (CharacterController)original;
            radius = o.radius;
            height = o.height;
            center = o.center;
        }
    }

    public class ControllerColliderHit
    {
        public Collider collider { get; internal set; }
        public CharacterController controller { get; internal set; }
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Transform transform => collider.transform;
        public GameObject gameObject => collider.gameObject;
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public bool isKinematic;
        public Vector3 velocity;
        Vector3 force;

        // ForceMode.Force with a mass of 1: the forces added before a physics step change the velocity by force * step.
        public void AddForce(Vector3 force) => this.force += force;

        internal void Step(float dt)
        {
            Vector3 f = force;
            force = Vector3.zero;
            if (isKinematic) return;
            if (useGravity) velocity += Physics.gravity * dt;
            velocity += f * dt;
            transform.position += velocity * dt;
        }

        internal override void CopyFrom(Component original, Func<object, object> map)
        {
            var o = (Rigidbody)original;
            useGravity = o.useGravity;
            isKinematic = o.isKinematic;
        }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }
        public Transform transform => collider?.transform;
    }

    // An oriented box: centre, unit axes and the half extents along them.
    internal struct Box
    {
        public Vector3 c, u0, u1, u2, h;

        public static Box Aligned(Vector3 c, Vector3 h) => new Box { c = c, u0 = Vector3.right, u1 = Vector3.up, u2 = Vector3.forward, h = h };
        public Vector3 Axis(int i) => i == 0 ? u0 : i == 1 ? u1 : u2;
        public float Half(int i) => i == 0 ? h.x : i == 1 ? h.y : h.z;
        // Half the box's extent along the unit direction n.
        public float Radius(Vector3 n) =>
            h.x * Mathf.Abs(Vector3.Dot(u0, n)) + h.y * Mathf.Abs(Vector3.Dot(u1, n)) + h.z * Mathf.Abs(Vector3.Dot(u2, n));
        public Vector3 Extent => new Vector3(Radius(Vector3.right), Radius(Vector3.up), Radius(Vector3.forward));
        public Vector3 Local(Vector3 p) => new Vector3(Vector3.Dot(p - c, u0), Vector3.Dot(p - c, u1), Vector3.Dot(p - c, u2));
        public Vector3 Closest(Vector3 p)
        {
            Vector3 l = Local(p);
            return c + u0 * Mathf.Clamp(l.x, -h.x, h.x) + u1 * Mathf.Clamp(l.y, -h.y, h.y) + u2 * Mathf.Clamp(l.z, -h.z, h.z);
        }
        public bool Near(Box o, float margin)
        {
            Vector3 a = Extent, b = o.Extent, d = o.c - c;
            return Mathf.Abs(d.x) <= a.x + b.x + margin && Mathf.Abs(d.y) <= a.y + b.y + margin && Mathf.Abs(d.z) <= a.z + b.z + margin;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);
        // The gap that a character controller keeps from the boxes it stops at.
        internal const float Skin = 0.005f;
        internal static readonly List<Collider> colliders = new List<Collider>();
        static readonly Dictionary<(int, int), (Collider a, Collider b)> pairs = new Dictionary<(int, int), (Collider, Collider)>();

        // The enabled colliders on active objects in a scene, from a list that each collider joins when made (quicker
        // than Engine.Live over every object).
        static List<Collider> Enabled()
        {
            colliders.RemoveAll(c => c.destroyed);
            return colliders.Where(c => c.enabled && c.gameObject != null && !c.gameObject.IsAsset && c.gameObject.activeInHierarchy).ToList();
        }

        public static void Simulate(float step)
        {
            foreach (Rigidbody rb in Engine.Live<Rigidbody>().ToArray()) rb.Step(step);
            UpdateTriggers(null);
        }

        // The separating axes of two boxes: each one's face normals and their cross products.
        static IEnumerable<Vector3> Axes(Box a, Box b)
        {
            for (int i = 0; i < 3; i++) yield return a.Axis(i);
            for (int i = 0; i < 3; i++) yield return b.Axis(i);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    Vector3 n = Vector3.Cross(a.Axis(i), b.Axis(j));
                    if (n.sqrMagnitude > 1e-6f) yield return n.normalized;
                }
        }

        // The largest gap between the boxes along a separating axis (negative when they overlap), and along that
        // axis the normal pointing from b towards a.
        internal static float Gap(Box a, Box b, out Vector3 normal)
        {
            float best = float.NegativeInfinity;
            normal = Vector3.up;
            foreach (Vector3 n in Axes(a, b))
            {
                float s = Vector3.Dot(b.c - a.c, n), g = Mathf.Abs(s) - a.Radius(n) - b.Radius(n);
                if (g > best) { best = g; normal = s > 0 ? -n : n; }
            }
            return best;
        }

        // When box a, moving by d, first comes within Skin of box b: the fraction t of d and b's normal there.
        internal static bool Sweep(Box a, Box b, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.up;
            float enter = float.NegativeInfinity, exit = float.PositiveInfinity, gap = float.NegativeInfinity;
            Vector3 gapNormal = Vector3.up;
            foreach (Vector3 n in Axes(a, b))
            {
                float s = Vector3.Dot(b.c - a.c, n), r = a.Radius(n) + b.Radius(n), v = Vector3.Dot(d, n), g = Mathf.Abs(s) - r;
                if (g > gap) { gap = g; gapNormal = s > 0 ? -n : n; }
                // Moving parallel to this axis: resting a skin away (beside a neighbouring tile) keeps them apart.
                if (Mathf.Abs(v) < 1e-7f)
                {
                    if (g >= Skin * 0.5f) return false;
                    continue;
                }
                float t1 = (s - r - Skin) / v, t2 = (s + r + Skin) / v;
                if (Mathf.Min(t1, t2) > enter) { enter = Mathf.Min(t1, t2); normal = v > 0 ? -n : n; }
                exit = Mathf.Min(exit, Mathf.Max(t1, t2));
            }
            if (gap <= Skin)
            {
                // Already touching: blocked only when moving into it.
                normal = gapNormal;
                return Vector3.Dot(d, gapNormal) < -1e-7f;
            }
            if (enter > exit || enter > 1f || exit < 0f) return false;
            t = Mathf.Max(0f, enter);
            return true;
        }

        static bool Overlap(Box a, Box b)
        {
            foreach (Vector3 n in Axes(a, b))
                if (Mathf.Abs(Vector3.Dot(b.c - a.c, n)) >= a.Radius(n) + b.Radius(n)) return false;
            return true;
        }

        // The enabled, solid boxes on active objects that a controller's move may meet (not its own or its children's).
        internal static List<(BoxCollider, Box)> Solids(CharacterController cc, Box me, Vector3 motion)
        {
            Box swept = me;
            swept.c += motion * 0.5f;
            swept.h += new Vector3(Mathf.Abs(motion.x), Mathf.Abs(motion.y), Mathf.Abs(motion.z)) * 0.5f;
            var found = new List<(BoxCollider, Box)>();
            float reach = swept.Extent.magnitude + Skin * 4f;
            foreach (BoxCollider box in Enabled().OfType<BoxCollider>())
            {
                if (box.isTrigger || !box.Within(swept.c, reach) || IsWithin(box.transform, cc.transform)) continue;
                Box shape = box.Shape();
                if (swept.Near(shape, Skin * 4f)) found.Add((box, shape));
            }
            return found;
        }

        static bool IsWithin(Transform t, Transform root)
        {
            for (; t != null; t = t.parent) if (t == root) return true;
            return false;
        }

        // Trigger pairs: a collider that moves (a character controller, or one on a rigidbody's object) overlapping
        // another collider, at least one of them a trigger. New pairs get OnTriggerEnter and ended ones
        // OnTriggerExit, on both objects; a pair whose collider is gone, disabled or inactive is dropped silently.
        internal static void UpdateTriggers(Collider only)
        {
            var all = Enabled();
            var movers = new HashSet<int>(all.Where(c => c.Mover).Select(c => c.id));
            bool wide = only != null ? only.isTrigger : all.Any(c => c.isTrigger && movers.Contains(c.id));
            // Sort and sweep along x over the colliders that may pair.
            var parts = all.Where(c => c == only || c.isTrigger || wide || (only == null && movers.Contains(c.id)))
                .Select(c => (c, box: c.Shape(c is CharacterController ? Skin * 2f : 0f)))
                .Select(e => (e.c, e.box, ext: e.box.Extent)).OrderBy(e => e.box.c.x - e.ext.x).ToList();
            var now = new Dictionary<(int, int), (Collider, Collider)>();
            for (int i = 0; i < parts.Count; i++)
                for (int j = i + 1; j < parts.Count && parts[j].box.c.x - parts[j].ext.x < parts[i].box.c.x + parts[i].ext.x; j++)
                {
                    var (a, b) = (parts[i], parts[j]);
                    if (a.c.id > b.c.id) (a, b) = (b, a);
                    if (only != null && a.c != only && b.c != only) continue;
                    if (!(a.c.isTrigger || b.c.isTrigger) || !(movers.Contains(a.c.id) || movers.Contains(b.c.id)) || a.c.gameObject == b.c.gameObject) continue;
                    Vector3 d = b.box.c - a.box.c, e = a.ext + b.ext;
                    if (Mathf.Abs(d.y) < e.y && Mathf.Abs(d.z) < e.z && Overlap(a.box, b.box)) now[(a.c.id, b.c.id)] = (a.c, b.c);
                }
            var exits = new List<(Collider, Collider)>();
            foreach (var kv in pairs.ToArray())
            {
                if (only != null && kv.Value.a != only && kv.Value.b != only) continue;
                if (now.ContainsKey(kv.Key)) continue;
                pairs.Remove(kv.Key);
                if (kv.Value.a.Live && kv.Value.b.Live) exits.Add(kv.Value);
            }
            var enters = now.Where(kv => !pairs.ContainsKey(kv.Key)).Select(kv => kv.Value).ToList();
            foreach (var kv in now) pairs[kv.Key] = kv.Value;
            foreach (var (a, b) in exits) Tell(a, b, "OnTriggerExit");
            foreach (var (a, b) in enters) Tell(a, b, "OnTriggerEnter");
        }

        static void Tell(Collider a, Collider b, string message)
        {
            if (b.isTrigger && !a.isTrigger) (a, b) = (b, a);
            Engine.Send(a.gameObject, message, b);
            Engine.Send(b.gameObject, message, a);
        }

        // The nearest enabled collider's box along the ray on an active object, triggers included, leaving out layer 2
        // (Ignore Raycast) and any box that holds the ray's start.
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            float length = direction.magnitude, best = maxDistance;
            if (length < 1e-9f) return false;
            Vector3 d = direction / length;
            bool found = false;
            foreach (Collider c in Enabled())
            {
                Vector3 p = c.transform.position;
                if (c.gameObject.layer == 2 || !c.Within(origin + d * Mathf.Clamp(Vector3.Dot(p - origin, d), 0f, best), 0f) || !RayBox(c.Shape(), origin, d, out float t, out Vector3 n) || t > best) continue;
                best = t;
                hitInfo = new RaycastHit { point = origin + d * t, normal = n, distance = t, collider = c };
                found = true;
            }
            return found;
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo)
            => Raycast(start, end - start, out hitInfo, (end - start).magnitude);

        // Slabs in the box's own space; false when the ray misses or starts inside.
        static bool RayBox(Box b, Vector3 origin, Vector3 d, out float t, out Vector3 normal)
        {
            t = 0f;
            normal = Vector3.up;
            float near = float.NegativeInfinity, far = float.PositiveInfinity;
            Vector3 o = b.Local(origin);
            for (int i = 0; i < 3; i++)
            {
                float oi = i == 0 ? o.x : i == 1 ? o.y : o.z, di = Vector3.Dot(d, b.Axis(i)), h = b.Half(i);
                if (Mathf.Abs(di) < 1e-9f)
                {
                    if (Mathf.Abs(oi) > h) return false;
                    continue;
                }
                float t1 = (-h - oi) / di, t2 = (h - oi) / di;
                if (Mathf.Min(t1, t2) > near) { near = Mathf.Min(t1, t2); normal = di > 0 ? -b.Axis(i) : b.Axis(i); }
                far = Mathf.Min(far, Mathf.Max(t1, t2));
            }
            if (near > far || near < 0f) return false;
            t = near;
            return true;
        }
    }
}
