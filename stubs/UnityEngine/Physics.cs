// Stand-in for Unity's physics API (UnityEngine): Rigidbody, colliders, Physics queries, RaycastHit, Collision.
// Colliders keep their real shape (center, size, radius, bounds). Queries are answered geometrically against
// box and sphere colliders; the simulation step (StepWorld) is left to the physics world.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    /// <summary>
    /// Only ContinuousDynamic is defined. Unity's enum also has Discrete, Continuous and
    /// ContinuousSpeculative.
    /// </summary>
    public enum CollisionDetectionMode { ContinuousDynamic = 2 }
    public enum PhysicMaterialCombine { Average = 0, Minimum = 2, Multiply = 1, Maximum = 3 }

    /// <summary>
    /// Unity's enum also defines None, FreezePosition and FreezeAll. Here an empty value has to be
    /// written as (RigidbodyConstraints)0.
    /// </summary>
    [Flags]
    public enum RigidbodyConstraints
    {
        FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112
    }

    public class PhysicMaterial : Object
    {
        public PhysicMaterial(string name) { this.name = name; }
        public float bounciness { get; set; }
        public float dynamicFriction { get; set; } = 0.6f;
        public float staticFriction { get; set; } = 0.6f;
        public PhysicMaterialCombine frictionCombine { get; set; }
        public PhysicMaterialCombine bounceCombine { get; set; }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity { get; set; }
        public Vector3 angularVelocity { get; set; }
        public float mass { get; set; } = 1f;
        public float drag { get; set; }
        public float angularDrag { get; set; } = 0.05f;
        public bool useGravity { get; set; } = true;
        public bool isKinematic { get; set; }
        public bool freezeRotation { get; set; }
        public RigidbodyConstraints constraints { get; set; }
        public CollisionDetectionMode collisionDetectionMode { get; set; }
        public float maxAngularVelocity { get; set; } = 7f;
        public float sleepThreshold { get; set; } = 0.005f;

        [NonSerialized] internal bool m_Sleeping;

        public void Sleep() { m_Sleeping = true; velocity = Vector3.zero; angularVelocity = Vector3.zero; }
        public void WakeUp() { m_Sleeping = false; }
    }

    public class Collider : Component
    {
        bool m_Enabled = true;

        public bool enabled
        {
            get { return m_Enabled; }
            set { if (m_Enabled == value) return; m_Enabled = value; PlayerLoop.EnabledChanged(this); }
        }

        internal override bool EngineEnabled { get { return m_Enabled; } }

        public bool isTrigger { get; set; }
        public PhysicMaterial sharedMaterial { get; set; }
        public PhysicMaterial material
        {
            // Unity's getter gives the collider its own copy of the shared material. This getter
            // hands back sharedMaterial itself, so edits reach every collider that shares it. When
            // no material is set, it makes and keeps a new one named Default.
            get { if (sharedMaterial == null) sharedMaterial = new PhysicMaterial("Default"); return sharedMaterial; }
            set { sharedMaterial = value; }
        }

        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(true); } }

        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }

        // Ray (or swept sphere of radius `inflate`) against this shape; t is the world distance along the ray.
        internal virtual bool Intersect(Vector3 origin, Vector3 dir, float inflate, out float t, out Vector3 normal)
        {
            t = 0f; normal = Vector3.zero;
            return false;
        }

        internal virtual bool OverlapsSphere(Vector3 p, float r)
        {
            Bounds b = bounds;
            return (b.ClosestPoint(p) - p).sqrMagnitude <= r * r;
        }

        public virtual Vector3 ClosestPoint(Vector3 position) { return bounds.ClosestPoint(position); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public Vector3 size { get; set; } = Vector3.one;

        public override Bounds bounds
        {
            get
            {
                Vector3 h = size * 0.5f;
                var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
                for (int i = 0; i < 8; i++)
                {
                    Vector3 corner = center + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z);
                    b.Encapsulate(transform.TransformPoint(corner));
                }
                return b;
            }
        }

        internal override bool Intersect(Vector3 origin, Vector3 dir, float inflate, out float t, out Vector3 normal)
        {
            t = 0f; normal = Vector3.zero;
            Transform tr = transform;
            Vector3 s = tr.lossyScale;
            Vector3 o = tr.InverseTransformPoint(origin) - center;
            Vector3 d = tr.InverseTransformVector(dir);
            Vector3 h = size * 0.5f;
            // Each half-extent grows by the radius, which gives a box with square edges and
            // corners. A sphere cast passing close to an edge or corner can therefore hit here
            // where Unity's rounded sweep would miss.
            if (inflate > 0f)
                h += new Vector3(s.x != 0 ? inflate / Mathf.Abs(s.x) : 0f, s.y != 0 ? inflate / Mathf.Abs(s.y) : 0f, s.z != 0 ? inflate / Mathf.Abs(s.z) : 0f);
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1; float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float oi = o[i], di = d[i], hi = Mathf.Abs(h[i]);
                if (Mathf.Abs(di) < 1e-12f)
                {
                    if (oi < -hi || oi > hi) return false;
                    continue;
                }
                float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
                float sg = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; sg = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = sg; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f) return false;
            t = tmin;
            Vector3 ln = Vector3.zero;
            ln[axis] = sign;
            Vector3 wn = new Vector3(s.x != 0 ? ln.x / s.x : 0f, s.y != 0 ? ln.y / s.y : 0f, s.z != 0 ? ln.z / s.z : 0f);
            normal = (tr.rotation * wn).normalized;
            return true;
        }

        internal override bool OverlapsSphere(Vector3 p, float r)
        {
            Transform tr = transform;
            Vector3 local = tr.InverseTransformPoint(p) - center;
            Vector3 h = size * 0.5f;
            Vector3 c = new Vector3(Mathf.Clamp(local.x, -Mathf.Abs(h.x), Mathf.Abs(h.x)), Mathf.Clamp(local.y, -Mathf.Abs(h.y), Mathf.Abs(h.y)), Mathf.Clamp(local.z, -Mathf.Abs(h.z), Mathf.Abs(h.z)));
            Vector3 closest = tr.TransformPoint(c + center);
            return (closest - p).sqrMagnitude <= r * r;
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Transform tr = transform;
            Vector3 local = tr.InverseTransformPoint(position) - center;
            Vector3 h = size * 0.5f;
            Vector3 c = new Vector3(Mathf.Clamp(local.x, -Mathf.Abs(h.x), Mathf.Abs(h.x)), Mathf.Clamp(local.y, -Mathf.Abs(h.y), Mathf.Abs(h.y)), Mathf.Clamp(local.z, -Mathf.Abs(h.z), Mathf.Abs(h.z)));
            return tr.TransformPoint(c + center);
        }
    }

    public class SphereCollider : Collider
    {
        public Vector3 center { get; set; } = Vector3.zero;
        public float radius { get; set; } = 0.5f;

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }

        internal Vector3 WorldCenter { get { return transform.TransformPoint(center); } }

        public override Bounds bounds
        {
            get { float r = WorldRadius; return new Bounds(WorldCenter, new Vector3(2f * r, 2f * r, 2f * r)); }
        }

        internal override bool Intersect(Vector3 origin, Vector3 dir, float inflate, out float t, out Vector3 normal)
        {
            t = 0f; normal = Vector3.zero;
            Vector3 c = WorldCenter;
            float r = WorldRadius + inflate;
            Vector3 m = origin - c;
            float b = Vector3.Dot(m, dir);
            float cc = Vector3.Dot(m, m) - r * r;
            if (cc <= 0f) return false;
            if (b > 0f) return false;
            float disc = b * b - cc;
            if (disc < 0f) return false;
            t = -b - Mathf.Sqrt(disc);
            if (t < 0f) return false;
            normal = (origin + dir * t - c).normalized;
            return true;
        }

        internal override bool OverlapsSphere(Vector3 p, float r)
        {
            float rr = WorldRadius + r;
            return (WorldCenter - p).sqrMagnitude <= rr * rr;
        }

        public override Vector3 ClosestPoint(Vector3 position)
        {
            Vector3 c = WorldCenter;
            Vector3 d = position - c;
            float r = WorldRadius;
            return d.sqrMagnitude <= r * r ? position : c + d.normalized * r;
        }
    }

    /// <summary>
    /// This class is empty here, while Unity's Collider2D carries all the 2D shape and physics
    /// members.
    /// </summary>
    public class Collider2D : Behaviour { }

    /// <summary>
    /// Unity's RaycastHit also exposes distance, transform and rigidbody. Here the distance is kept
    /// in m_Distance but has no public getter.
    /// </summary>
    public struct RaycastHit
    {
        internal Vector3 m_Point;
        internal Vector3 m_Normal;
        internal float m_Distance;
        internal Collider m_Collider;

        public Vector3 point { get { return m_Point; } }
        public Vector3 normal { get { return m_Normal; } }
        public Collider collider { get { return m_Collider; } }
    }

    /// <summary>
    /// Only the normal is exposed. Unity's ContactPoint also gives the point, the separation and
    /// both colliders.
    /// </summary>
    public struct ContactPoint
    {
        internal Vector3 m_Normal;
        public Vector3 normal { get { return m_Normal; } }
    }

    /// <summary>
    /// Unity's Collision also offers collider, rigidbody, transform, impulse and a contacts array,
    /// and none of these exist here.
    /// </summary>
    public class Collision
    {
        internal Collider m_Collider;
        internal Vector3 m_RelativeVelocity;
        internal ContactPoint[] m_Contacts = new ContactPoint[0];

        public GameObject gameObject { get { return m_Collider != null ? m_Collider.gameObject : null; } }
        public Vector3 relativeVelocity { get { return m_RelativeVelocity; } }
        public int contactCount { get { return m_Contacts.Length; } }
        public ContactPoint GetContact(int index) { return m_Contacts[index]; }
    }

    public static partial class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0f, -9.81f, 0f);
        public static float bounceThreshold { get; set; } = 2f;

        static readonly bool[,] s_IgnoredLayers = new bool[32, 32];

        // Physics world step, implemented by the physics world (another partial part of this class).
        static partial void StepWorld(float step);

        internal static void StepSimulation(float step)
        {
            StepWorld(step);
        }

        // ---- queries ----------------------------------------------------------------------------
        static bool Wanted(Collider c, int mask)
        {
            return c.enabled && ((1 << c.gameObject.layer) & mask) != 0;
        }

        static List<RaycastHit> Cast(Vector3 origin, Vector3 dir, float radius, float maxDistance, int mask)
        {
            var hits = new List<RaycastHit>();
            if (dir.sqrMagnitude < 1e-12f) return hits;
            dir = dir.normalized;
            foreach (Object o in PlayerLoop.EnumerateSceneObjects(typeof(Collider), false))
            {
                var c = (Collider)o;
                if (!Wanted(c, mask)) continue;
                float t; Vector3 n;
                if (!c.Intersect(origin, dir, radius, out t, out n) || t > maxDistance) continue;
                hits.Add(new RaycastHit { m_Point = origin + dir * t - n * radius, m_Normal = n, m_Distance = t, m_Collider = c });
            }
            hits.Sort((a, b) => a.m_Distance.CompareTo(b.m_Distance));
            return hits;
        }

        /// <summary>
        /// Results are copied nearest first because Cast sorts them. Unity leaves the order of
        /// RaycastNonAlloc results undefined.
        /// </summary>
        public static int RaycastNonAlloc(Ray ray, RaycastHit[] results, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = Cast(ray.origin, ray.direction, 0f, maxDistance, layerMask);
            int n = Math.Min(hits.Count, results.Length);
            for (int i = 0; i < n; i++) results[i] = hits[i];
            return n;
        }

        public static bool SphereCast(Ray ray, float radius, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            List<RaycastHit> hits = Cast(ray.origin, ray.direction, radius, maxDistance, layerMask);
            hitInfo = hits.Count > 0 ? hits[0] : default(RaycastHit);
            return hits.Count > 0;
        }
    }
}
