// Stand-in for Unity's physics simulation (UnityEngine; PhysX's part): the dynamics are handed on to Jitter2.
// Each Rigidbody is a Jitter2 body carrying the shapes of its non-trigger colliders; a collider without a Rigidbody
// is a static body. The world is synchronised with the scene at every step: the body follows the Transform when
// the game moves it, the Transform follows the body after the step, bodies of inactive, disabled or destroyed
// objects leave the world. Triggers are tested geometrically (they never collide). OnCollision*/OnTrigger* go out
// after the step, as in Unity.
using System;
using System.Collections.Generic;
using Jitter2;
using Jitter2.Collision;
using Jitter2.Collision.Shapes;
using Jitter2.Dynamics;
using Jitter2.LinearMath;

namespace UnityEngine
{
    public static partial class Physics
    {
        static partial void StepWorld(float step) { PhysicsWorld.Step(step); }

        internal static bool LayersIgnored(int a, int b) { return s_IgnoredLayers[a & 31, b & 31]; }

        /// <summary>
        /// Unity's defaults let every layer pair collide and set bounceThreshold to 2. This
        /// constructor replaces both before any step, so layer 5 collides with nothing and a
        /// closing speed of 0.1 is enough for a bounce.
        /// </summary>
        static Physics()
        {
            // The project's layer collision matrix: the NGUI widgets' colliders (layer UI) only serve raycasts.
            for (int i = 0; i < 32; i++) s_IgnoredLayers[5, i] = s_IgnoredLayers[i, 5] = true;
            // and a low bounce threshold, so that slow balls still bounce off each other and the cushions
            bounceThreshold = 0.1f;
        }
    }

    internal static class PhysicsWorld
    {
        // World steps per fixed step are at most this long, so that a ball at full speed moves well under its radius.
        const float MaxInternalStep = 1f / 200f;
        const float StayTolerance = 0.02f;

        sealed class ShapeInfo
        {
            public Collider collider;
            public RigidBodyShape shape;
        }

        sealed class Entry
        {
            public Rigidbody rb;                 // null for a static collider
            public RigidBody body;
            public readonly List<ShapeInfo> shapes = new List<ShapeInfo>();
            public float[] signature;
            public Vector3 lastPosition;
            public Quaternion lastRotation;
            public float lastMass = -1f;
            public RigidbodyConstraints lastConstraints = (RigidbodyConstraints)(-1);
            public bool seen;
            public JVector preVelocity;
        }

        struct PairKey : IEquatable<PairKey>
        {
            public Collider a, b;
            public PairKey(Collider x, Collider y)
            {
                if (x.GetInstanceID() <= y.GetInstanceID()) { a = x; b = y; } else { a = y; b = x; }
            }
            public bool Equals(PairKey o) { return ReferenceEquals(a, o.a) && ReferenceEquals(b, o.b); }
            public override bool Equals(object o) { return o is PairKey k && Equals(k); }
            public override int GetHashCode() { return a.GetInstanceID() * 397 ^ b.GetInstanceID(); }
        }

        sealed class PairInfo
        {
            public Collider a, b;                // a belongs to the arbiter's first body
            public bool impact;                  // a normal impulse was applied in this fixed step
            public Vector3 relativeVelocity;     // velocity of b relative to a before the first impact
            public readonly List<ContactPoint> points = new List<ContactPoint>();   // normals point into a
        }

        static World s_World;
        static readonly Dictionary<Rigidbody, Entry> s_Dynamic = new Dictionary<Rigidbody, Entry>();
        static readonly Dictionary<Collider, Entry> s_Static = new Dictionary<Collider, Entry>();
        static readonly Dictionary<RigidBodyShape, Collider> s_ShapeColliders = new Dictionary<RigidBodyShape, Collider>();
        static readonly Dictionary<ulong, ShapeInfo> s_ShapeIds = new Dictionary<ulong, ShapeInfo>();
        static readonly List<Collider> s_Triggers = new List<Collider>();
        static readonly List<Collider> s_Solids = new List<Collider>();
        static readonly Dictionary<Rigidbody, List<Collider>> s_Groups = new Dictionary<Rigidbody, List<Collider>>();
        static Dictionary<PairKey, PairInfo> s_Touching = new Dictionary<PairKey, PairInfo>();
        static Dictionary<PairKey, PairInfo> s_Contacts = new Dictionary<PairKey, PairInfo>();
        static HashSet<PairKey> s_TriggerPairs = new HashSet<PairKey>();
        static readonly Dictionary<PairKey, float> s_Bounce = new Dictionary<PairKey, float>();

        sealed class LayerFilter : IBroadPhaseFilter
        {
            public bool Filter(IDynamicTreeProxy proxyA, IDynamicTreeProxy proxyB)
            {
                Collider a, b;
                if (!(proxyA is RigidBodyShape sa) || !(proxyB is RigidBodyShape sb)) return true;
                if (!s_ShapeColliders.TryGetValue(sa, out a) || !s_ShapeColliders.TryGetValue(sb, out b)) return true;
                if ((object)a == null || (object)b == null || a.m_Destroyed || b.m_Destroyed) return false;
                return !Physics.LayersIgnored(a.gameObject.layer, b.gameObject.layer);
            }
        }

        static World GetWorld()
        {
            if (s_World != null) return s_World;
            s_World = new World();
            // With deactivation off, no body ever falls asleep by itself, and Rigidbody.Sleep is
            // the only thing that sets m_Sleeping. Unity puts a body to sleep on its own once its
            // energy stays under sleepThreshold.
            s_World.AllowDeactivation = false;
            s_World.SubstepCount = 2;
            s_World.SolverIterations = (8, 4);
            s_World.SolveMode = SolveMode.Deterministic;
            s_World.BroadPhaseFilter = new LayerFilter();
            s_World.PreSubStep += dt => CombineMaterials();
            return s_World;
        }

        // ---- conversions ----------------------------------------------------------------------
        static JVector J(Vector3 v) { return new JVector(v.x, v.y, v.z); }
        static Vector3 U(JVector v) { return new Vector3(v.X, v.Y, v.Z); }
        static JQuaternion J(Quaternion q) { return new JQuaternion(q.x, q.y, q.z, q.w); }
        static Quaternion U(JQuaternion q) { return new Quaternion(q.X, q.Y, q.Z, q.W); }

        static bool Alive(Component c) { return (object)c != null && !c.m_Destroyed && (object)c.m_GameObject != null && !c.m_GameObject.m_Destroyed; }

        // ---- step -------------------------------------------------------------------------------
        internal static void Step(float step)
        {
            if (step <= 0f) return;
            World world = GetWorld();
            Gather();
            SyncStatics(world);
            SyncDynamics(world, step);
            world.Gravity = J(Physics.gravity);

            s_Contacts = new Dictionary<PairKey, PairInfo>();
            // Unity runs one simulation step per fixed step. Here the step is cut into equal world
            // steps of at most 1/200 s. For example, a 0.02 s step gives n = ceil(0.02 / 0.005 -
            // 0.0001) = 4 steps of h = 0.005 s, and each is followed by contact collection and the
            // restitution pass. The small subtraction keeps float rounding just above 4 from
            // adding a fifth step.
            int n = Math.Max(1, (int)Math.Ceiling(step / MaxInternalStep - 1e-4f));
            float h = step / n;
            for (int i = 0; i < n; i++)
            {
                foreach (Entry e in s_Dynamic.Values) e.preVelocity = e.body.Velocity;
                world.Step(h, false);
                CollectContacts();
                Bounce();
            }

            PullDynamics();
            var collisionEvents = CollisionEvents();
            var triggerEvents = TriggerEvents();
            foreach (var ev in collisionEvents) ev();
            foreach (var ev in triggerEvents) ev();
        }

        // Every active, enabled collider that takes part (layers that collide with something), grouped by body.
        static void Gather()
        {
            s_Triggers.Clear();
            s_Solids.Clear();
            foreach (var list in s_Groups.Values) list.Clear();
            foreach (Object o in PlayerLoop.EnumerateSceneObjects(typeof(Rigidbody), false))
            {
                var rb = (Rigidbody)o;
                if (!s_Groups.ContainsKey(rb)) s_Groups[rb] = new List<Collider>();
            }
            foreach (Object o in PlayerLoop.EnumerateSceneObjects(typeof(Collider), false))
            {
                var c = (Collider)o;
                if (!c.enabled || !TakesPart(c.gameObject.layer)) continue;
                if (c.isTrigger) { s_Triggers.Add(c); continue; }
                s_Solids.Add(c);
                Rigidbody rb = c.attachedRigidbody;
                if ((object)rb != null && Alive(rb) && rb.gameObject.activeInHierarchy)
                {
                    List<Collider> list;
                    if (!s_Groups.TryGetValue(rb, out list)) s_Groups[rb] = list = new List<Collider>();
                    list.Add(c);
                }
            }
            var dead = new List<Rigidbody>();
            foreach (var kv in s_Groups)
                if (!Alive(kv.Key) || !kv.Key.gameObject.activeInHierarchy) dead.Add(kv.Key);
            foreach (Rigidbody rb in dead) s_Groups.Remove(rb);
        }

        static bool TakesPart(int layer)
        {
            for (int i = 0; i < 32; i++) if (!Physics.LayersIgnored(layer, i)) return true;
            return false;
        }

        // ---- shapes -----------------------------------------------------------------------------
        // Shape of a collider in the frame of (origin, rotation): its kind, size and offset.
        static float[] Describe(Collider c, Vector3 origin, Quaternion rotation)
        {
            Transform t = c.transform;
            Quaternion inv = Quaternion.Inverse(rotation);
            if (c is SphereCollider sc)
            {
                Vector3 p = inv * (sc.WorldCenter - origin);
                return new[] { 1f, sc.WorldRadius, p.x, p.y, p.z };
            }
            if (c is BoxCollider bc)
            {
                Vector3 s = t.lossyScale;
                Vector3 size = new Vector3(Mathf.Abs(bc.size.x * s.x), Mathf.Abs(bc.size.y * s.y), Mathf.Abs(bc.size.z * s.z));
                Vector3 p = inv * (t.TransformPoint(bc.center) - origin);
                Quaternion r = inv * t.rotation;
                return new[] { 2f, size.x, size.y, size.z, p.x, p.y, p.z, r.x, r.y, r.z, r.w };
            }
            Bounds b = c.bounds;
            Vector3 bp = inv * (b.center - origin);
            return new[] { 3f, b.size.x, b.size.y, b.size.z, bp.x, bp.y, bp.z, inv.x, inv.y, inv.z, inv.w };
        }

        static RigidBodyShape MakeShape(float[] d)
        {
            RigidBodyShape shape;
            JVector offset;
            if (d[0] == 1f)
            {
                shape = new SphereShape(Math.Max(d[1], 1e-4f));
                offset = new JVector(d[2], d[3], d[4]);
                if (offset.LengthSquared() < 1e-12f) return shape;
                return new TransformedShape(shape, offset);
            }
            shape = new BoxShape(new JVector(Math.Max(d[1], 1e-4f), Math.Max(d[2], 1e-4f), Math.Max(d[3], 1e-4f)));
            offset = new JVector(d[4], d[5], d[6]);
            var q = new JQuaternion(d[7], d[8], d[9], d[10]);
            bool rotated = Math.Abs(q.W) < 0.999999f;
            if (!rotated && offset.LengthSquared() < 1e-12f) return shape;
            JMatrix m = JMatrix.CreateFromQuaternion(q);
            return new TransformedShape(shape, offset, m);
        }

        static bool Same(float[] a, float[] b)
        {
            if (a == null || b == null || a.Length != b.Length) return false;
            for (int i = 0; i < a.Length; i++) if (Math.Abs(a[i] - b[i]) > 1e-5f) return false;
            return true;
        }

        static void ForgetShapes(Entry e)
        {
            foreach (ShapeInfo s in e.shapes) { s_ShapeColliders.Remove(s.shape); s_ShapeIds.Remove(s.shape.ShapeId); }
            e.shapes.Clear();
        }

        static void RemoveEntry(World world, Entry e)
        {
            ForgetShapes(e);
            if (e.body != null && e.body.IsValid) world.Remove(e.body);
            e.body = null;
        }

        // ---- static colliders ---------------------------------------------------------------------
        static void SyncStatics(World world)
        {
            foreach (Entry e in s_Static.Values) e.seen = false;
            foreach (Collider c in s_Solids)
            {
                Rigidbody rb = c.attachedRigidbody;
                if ((object)rb != null && s_Groups.ContainsKey(rb)) continue;
                Transform t = c.transform;
                Vector3 pos = t.position;
                Quaternion rot = t.rotation;
                float[] d = Describe(c, pos, rot);
                float[] sig = new float[d.Length + 7];
                Array.Copy(d, sig, d.Length);
                sig[d.Length] = pos.x; sig[d.Length + 1] = pos.y; sig[d.Length + 2] = pos.z;
                sig[d.Length + 3] = rot.x; sig[d.Length + 4] = rot.y; sig[d.Length + 5] = rot.z; sig[d.Length + 6] = rot.w;
                Entry e;
                if (s_Static.TryGetValue(c, out e) && !Same(e.signature, sig)) { RemoveEntry(world, e); e = null; }
                if (e == null)
                {
                    e = new Entry { signature = sig };
                    e.body = world.CreateRigidBody();
                    e.body.Tag = e;
                    e.body.Position = J(pos);
                    e.body.Orientation = J(rot);
                    AddShapes(e, new List<Collider> { c }, pos, rot);
                    e.body.MotionType = MotionType.Static;
                    s_Static[c] = e;
                }
                ApplyMaterial(e.body, c);
                e.seen = true;
            }
            var gone = new List<Collider>();
            foreach (var kv in s_Static) if (!kv.Value.seen) { RemoveEntry(world, kv.Value); gone.Add(kv.Key); }
            foreach (Collider c in gone) s_Static.Remove(c);
        }

        static void AddShapes(Entry e, List<Collider> colliders, Vector3 origin, Quaternion rotation)
        {
            var list = new List<RigidBodyShape>();
            foreach (Collider c in colliders)
            {
                RigidBodyShape shape = MakeShape(Describe(c, origin, rotation));
                var info = new ShapeInfo { collider = c, shape = shape };
                e.shapes.Add(info);
                s_ShapeColliders[shape] = c;
                s_ShapeIds[shape.ShapeId] = info;
                list.Add(shape);
            }
            if (list.Count > 0) e.body.AddShapes(list, MassInertiaUpdateMode.Preserve);
        }

        static void ApplyMaterial(RigidBody body, Collider c)
        {
            PhysicMaterial m = c.sharedMaterial;
            body.Restitution = Mathf.Clamp01(m != null ? m.bounciness : 0f);
            body.Friction = Math.Max(0f, m != null ? m.dynamicFriction : 0.6f);
        }

        // ---- rigidbodies --------------------------------------------------------------------------
        static void SyncDynamics(World world, float step)
        {
            foreach (Entry e in s_Dynamic.Values) e.seen = false;
            foreach (var kv in s_Groups)
            {
                Rigidbody rb = kv.Key;
                List<Collider> colliders = kv.Value;
                Transform t = rb.transform;
                Vector3 pos = t.position;
                Quaternion rot = t.rotation;
                var sigList = new List<float>();
                foreach (Collider c in colliders) { sigList.Add(c.GetInstanceID()); sigList.AddRange(Describe(c, pos, rot)); }
                float[] sig = sigList.ToArray();

                Entry e;
                bool teleport = false;
                if (!s_Dynamic.TryGetValue(rb, out e))
                {
                    e = new Entry { rb = rb, signature = sig };
                    e.body = world.CreateRigidBody();
                    e.body.Tag = e;
                    e.body.Damping = (0f, 0f);
                    // Continuous collision detection is on for every body, whatever
                    // collisionDetectionMode says. Unity's default mode is Discrete.
                    e.body.EnableCcd = true;
                    AddShapes(e, colliders, pos, rot);
                    s_Dynamic[rb] = e;
                    teleport = true;
                }
                else if (!Same(e.signature, sig))
                {
                    foreach (ShapeInfo s in e.shapes) { s_ShapeColliders.Remove(s.shape); s_ShapeIds.Remove(s.shape.ShapeId); }
                    e.shapes.Clear();
                    e.body.ClearShapes(MassInertiaUpdateMode.Preserve);
                    AddShapes(e, colliders, pos, rot);
                    e.signature = sig;
                    e.lastMass = -1f;
                }
                e.seen = true;
                RigidBody body = e.body;

                MotionType mt = rb.isKinematic ? MotionType.Kinematic : MotionType.Dynamic;
                if (body.MotionType != mt) body.MotionType = mt;
                float mass = rb.mass > 0f ? rb.mass : 1f;
                if (mass != e.lastMass) { body.SetMassInertia(mass); e.lastMass = mass; }
                if (colliders.Count > 0) ApplyMaterial(body, colliders[0]);
                body.AffectedByGravity = rb.useGravity;

                RigidbodyConstraints cons = rb.constraints;
                if (rb.freezeRotation) cons |= RigidbodyConstraints.FreezeRotation;
                if (cons != e.lastConstraints)
                {
                    MotionAxes axes = MotionAxes.All;
                    if ((cons & RigidbodyConstraints.FreezePositionX) != 0) axes &= ~MotionAxes.LinearX;
                    if ((cons & RigidbodyConstraints.FreezePositionY) != 0) axes &= ~MotionAxes.LinearY;
                    if ((cons & RigidbodyConstraints.FreezePositionZ) != 0) axes &= ~MotionAxes.LinearZ;
                    if ((cons & RigidbodyConstraints.FreezeRotationX) != 0) axes &= ~MotionAxes.AngularX;
                    if ((cons & RigidbodyConstraints.FreezeRotationY) != 0) axes &= ~MotionAxes.AngularY;
                    if ((cons & RigidbodyConstraints.FreezeRotationZ) != 0) axes &= ~MotionAxes.AngularZ;
                    body.AllowedMotion = axes;
                    e.lastConstraints = cons;
                }

                // The game moved the transform (or the body is kinematic): the body follows it.
                if (teleport || rb.isKinematic || (pos - e.lastPosition).sqrMagnitude > 1e-10f || Quaternion.Dot(rot, e.lastRotation) < 0.9999999f)
                {
                    body.Position = J(pos);
                    body.Orientation = J(rot);
                }
                e.lastPosition = pos;
                e.lastRotation = rot;

                if (rb.isKinematic)
                {
                    body.Velocity = JVector.Zero;
                    body.AngularVelocity = JVector.Zero;
                    continue;
                }

                Vector3 v = rb.velocity, w = rb.angularVelocity;
                if (rb.drag > 0f) v *= 1f / (1f + rb.drag * step);
                if (rb.angularDrag > 0f) w *= 1f / (1f + rb.angularDrag * step);
                float maxW = rb.maxAngularVelocity;
                if (maxW > 0f && w.sqrMagnitude > maxW * maxW) w = w.normalized * maxW;
                // A sleeping body gets zero velocity at every step, so any velocity the game
                // assigns is dropped until WakeUp is called or the step leaves the body above
                // sleepThreshold. In Unity, giving a sleeping Rigidbody a velocity wakes it.
                if (rb.m_Sleeping) { v = Vector3.zero; w = Vector3.zero; }
                body.Velocity = J(v);
                body.AngularVelocity = J(w);
            }
            var gone = new List<Rigidbody>();
            foreach (var kv in s_Dynamic) if (!kv.Value.seen) { RemoveEntry(world, kv.Value); gone.Add(kv.Key); }
            foreach (Rigidbody rb in gone) s_Dynamic.Remove(rb);
        }

        static void PullDynamics()
        {
            foreach (Entry e in s_Dynamic.Values)
            {
                Rigidbody rb = e.rb;
                if (rb.isKinematic || !Alive(rb)) continue;
                Transform t = rb.transform;
                t.SetPositionAndRotation(U(e.body.Position), U(e.body.Orientation).normalized);
                e.lastPosition = t.position;
                e.lastRotation = t.rotation;
                Vector3 v = U(e.body.Velocity), w = U(e.body.AngularVelocity);
                rb.velocity = v;
                rb.angularVelocity = w;
                float th = rb.sleepThreshold;
                if (rb.m_Sleeping && (v.sqrMagnitude > th * th || w.sqrMagnitude > th * th)) rb.m_Sleeping = false;
            }
        }

        // ---- materials: Unity's combine rules (the higher of the two modes wins) ------------------------
        static int Priority(PhysicMaterialCombine c)
        {
            switch (c)
            {
                case PhysicMaterialCombine.Minimum: return 1;
                case PhysicMaterialCombine.Multiply: return 2;
                case PhysicMaterialCombine.Maximum: return 3;
                default: return 0;
            }
        }

        static float Combine(float a, PhysicMaterialCombine ca, float b, PhysicMaterialCombine cb)
        {
            PhysicMaterialCombine mode = Priority(ca) >= Priority(cb) ? ca : cb;
            switch (mode)
            {
                case PhysicMaterialCombine.Minimum: return Math.Min(a, b);
                case PhysicMaterialCombine.Multiply: return a * b;
                case PhysicMaterialCombine.Maximum: return Math.Max(a, b);
                default: return 0.5f * (a + b);
            }
        }

        // The colliders and bodies of a contact, a on the contact's first body.
        static bool PairOf(ref ContactData cd, out Collider a, out Collider b, out RigidBody b1, out RigidBody b2)
        {
            a = b = null; b1 = b2 = null;
            ShapeInfo s1, s2;
            if (!s_ShapeIds.TryGetValue(cd.Key.Key1, out s1) || !s_ShapeIds.TryGetValue(cd.Key.Key2, out s2)) return false;
            RigidBody r1 = s1.shape.RigidBody, r2 = s2.shape.RigidBody;
            if (r1 == null || r2 == null) return false;
            if (r1.Handle.Equals(cd.Body1)) { a = s1.collider; b = s2.collider; b1 = r1; b2 = r2; }
            else { a = s2.collider; b = s1.collider; b1 = r2; b2 = r1; }
            return (object)a != null && (object)b != null;
        }

        static void CombineMaterials()
        {
            Span<ContactData> contacts = s_World.RawData.ActiveContacts;
            for (int k = 0; k < contacts.Length; k++)
            {
                ref ContactData cd = ref contacts[k];
                Collider a, b; RigidBody r1, r2;
                if (!PairOf(ref cd, out a, out b, out r1, out r2)) continue;
                PhysicMaterial ma = a.sharedMaterial, mb = b.sharedMaterial;
                // The solver's restitution is zeroed for every contact, and bounces come only from
                // Bounce, which skips any pair without a sphere. Two box colliders therefore never
                // bounce off each other, unlike Unity, where bounciness applies to every shape
                // pair.
                cd.Restitution = 0f;
                s_Bounce[new PairKey(a, b)] = Mathf.Clamp01(Combine(ma != null ? ma.bounciness : 0f, ma != null ? ma.bounceCombine : PhysicMaterialCombine.Average,
                    mb != null ? mb.bounciness : 0f, mb != null ? mb.bounceCombine : PhysicMaterialCombine.Average));
                // Only dynamicFriction reaches the contact, and staticFriction is never read.
                // Unity's PhysX uses staticFriction for contacts at rest.
                cd.Friction = Math.Max(0f, Combine(ma != null ? ma.dynamicFriction : 0.6f, ma != null ? ma.frictionCombine : PhysicMaterialCombine.Average,
                    mb != null ? mb.dynamicFriction : 0.6f, mb != null ? mb.frictionCombine : PhysicMaterialCombine.Average));
            }
        }

        // ---- contacts ---------------------------------------------------------------------------
        static void CollectContacts()
        {
            Span<ContactData> contacts = s_World.RawData.ActiveContacts;
            for (int k = 0; k < contacts.Length; k++)
            {
                ref ContactData cd = ref contacts[k];
                Collider a, b; RigidBody r1, r2;
                if (!PairOf(ref cd, out a, out b, out r1, out r2)) continue;
                var key = new PairKey(a, b);
                PairInfo info;
                if (!s_Contacts.TryGetValue(key, out info)) s_Contacts[key] = info = new PairInfo { a = a, b = b };
                bool wasImpact = info.impact;
                JVector dv = PreVelocity(r1) - PreVelocity(r2), dvNow = r1.Velocity - r2.Velocity;
                float im = InverseMass(r1) + InverseMass(r2);
                for (int i = 0; i < 4; i++)
                {
                    uint mask = 1u << i;
                    if ((cd.UsageMask & (mask | (mask << 4))) == 0) continue;
                    ref ContactData.Contact c = ref ContactAt(ref cd, i);
                    // Jitter2 pushes body 2 along its normal: this one points into body 1.
                    JVector nj = -c.Normal;
                    float before = JVector.Dot(dv, nj), after = JVector.Dot(dvNow, nj);
                    // The solver pushed the bodies apart (a contact that broke within the step keeps no impulse).
                    float imp = c.Impulse;
                    if (before < -1e-3f && after > before + 1e-3f && im > 0f) imp = Math.Max(imp, (after - before) / im);
                    if (imp <= 0f) continue;
                    Vector3 n = U(nj);
                    if (wasImpact) continue;
                    if (!info.impact)
                    {
                        info.relativeVelocity = U(PreVelocity(r2) - PreVelocity(r1));
                        info.points.Clear();
                    }
                    info.impact = true;
                    info.points.Add(new ContactPoint { m_Normal = n });
                }
            }
        }

        static float InverseMass(RigidBody body)
        {
            var e = body.Tag as Entry;
            if (e == null || e.rb == null || body.MotionType != MotionType.Dynamic) return 0f;
            return 1f / e.lastMass;
        }

        static JVector PreVelocity(RigidBody body)
        {
            var e = body.Tag as Entry;
            return e != null && e.rb != null ? e.preVelocity : JVector.Zero;
        }

        // Restitution. Jitter2's speculative contacts close a gap without a bounce and push a cluster of near-touching
        // bodies (a rack of balls) as one, so the bodies in touch restart from their velocities before the step and each
        // approaching pair bounces in turn until none approaches: momentum runs along a chain of balls, as in a break.
        static void Bounce()
        {
            var pairs = new List<(RigidBody b1, RigidBody b2, JVector n, float e)>();
            Span<ContactData> contacts = s_World.RawData.ActiveContacts;
            for (int k = 0; k < contacts.Length; k++)
            {
                ref ContactData cd = ref contacts[k];
                Collider a, b; RigidBody r1, r2;
                if (!PairOf(ref cd, out a, out b, out r1, out r2) || InverseMass(r1) + InverseMass(r2) <= 0f) continue;
                // the gap and the normal (into a) where the bodies are now: the transforms follow only after the step
                Vector3 n;
                if (a is SphereCollider sa && b is SphereCollider sb) n = Center(sa, r1) - Center(sb, r2);
                else if (a is SphereCollider sa2) n = Center(sa2, r1) - b.ClosestPoint(Center(sa2, r1));
                else if (b is SphereCollider sb2) n = a.ClosestPoint(Center(sb2, r2)) - Center(sb2, r2);
                else continue;
                float gap = n.magnitude - (a is SphereCollider ra ? ra.WorldRadius : 0f) - (b is SphereCollider rb ? rb.WorldRadius : 0f), e;
                JVector nj = J(n.normalized);
                // touching, or pushed apart by the solver (which stops a pair short of touching)
                if (gap <= StayTolerance || JVector.Dot(r1.Velocity - r2.Velocity - PreVelocity(r1) + PreVelocity(r2), nj) > 1e-3f)
                    pairs.Add((r1, r2, nj, s_Bounce.TryGetValue(new PairKey(a, b), out e) ? e : 0f));
            }
            foreach (var p in pairs)
            {
                if (InverseMass(p.b1) > 0f) p.b1.Velocity = PreVelocity(p.b1);
                if (InverseMass(p.b2) > 0f) p.b2.Velocity = PreVelocity(p.b2);
            }
            for (int pass = 0, bounced = 1; pass < 200 && bounced > 0; pass++)
            {
                bounced = 0;
                var js = new float[pairs.Count];
                for (int q = 0; q < pairs.Count; q++)
                {
                    var p = pairs[q];
                    float approach = JVector.Dot(p.b1.Velocity - p.b2.Velocity, p.n);
                    if (approach > -1e-4f) continue;
                    float im1 = InverseMass(p.b1), im2 = InverseMass(p.b2);
                    js[q] = -(1f + (-approach >= Physics.bounceThreshold ? p.e : 0f)) * approach / (im1 + im2);
                    bounced++;
                }
                for (int q = 0; q < pairs.Count; q++)
                {
                    var p = pairs[q];
                    float im1 = InverseMass(p.b1), im2 = InverseMass(p.b2);
                    if (im1 > 0f) p.b1.Velocity += p.n * (js[q] * im1);
                    if (im2 > 0f) p.b2.Velocity -= p.n * (js[q] * im2);
                }
            }
        }

        static Vector3 Center(SphereCollider c, RigidBody body) { return c.WorldCenter + U(body.Position) - c.transform.position; }

        static ref ContactData.Contact ContactAt(ref ContactData cd, int i)
        {
            switch (i)
            {
                case 0: return ref cd.Contact0;
                case 1: return ref cd.Contact1;
                case 2: return ref cd.Contact2;
                default: return ref cd.Contact3;
            }
        }

        // Gap between two colliders' surfaces where it can be told exactly (spheres against spheres and boxes).
        static float Gap(Collider a, Collider b)
        {
            if (a is SphereCollider sa)
            {
                if (b is SphereCollider sb2) return (sa.WorldCenter - sb2.WorldCenter).magnitude - sa.WorldRadius - sb2.WorldRadius;
                if (b is BoxCollider) { Vector3 c = sa.WorldCenter; return (b.ClosestPoint(c) - c).magnitude - sa.WorldRadius; }
                return float.PositiveInfinity;
            }
            if (b is SphereCollider) return Gap(b, a);
            return float.PositiveInfinity;
        }

        // A contact whose normal points into a, from the shapes themselves.
        static ContactPoint GeometricContact(Collider a, Collider b)
        {
            Vector3 normal;
            if (a is SphereCollider sa)
            {
                Vector3 ca = sa.WorldCenter;
                Vector3 point = b.ClosestPoint(ca);
                if (b is SphereCollider sb) point = sb.WorldCenter + (ca - sb.WorldCenter).normalized * sb.WorldRadius;
                normal = (ca - point).normalized;
            }
            else if (b is SphereCollider sb)
            {
                Vector3 cb = sb.WorldCenter;
                Vector3 onA = a.ClosestPoint(cb);
                normal = (onA - cb).normalized;
            }
            else
            {
                Vector3 ca = a.bounds.center, cb = b.bounds.center;
                normal = (ca - cb).normalized;
            }
            return new ContactPoint { m_Normal = normal };
        }

        static Collision MakeCollision(PairInfo info, bool forA)
        {
            var col = new Collision();
            col.m_Collider = forA ? info.b : info.a;
            col.m_RelativeVelocity = forA ? info.relativeVelocity : -info.relativeVelocity;
            if (info.points.Count == 0) info.points.Add(GeometricContact(info.a, info.b));
            var pts = new ContactPoint[info.points.Count];
            for (int i = 0; i < pts.Length; i++)
            {
                ContactPoint p = info.points[i];
                if (!forA) p.m_Normal = -p.m_Normal;
                pts[i] = p;
            }
            col.m_Contacts = pts;
            return col;
        }

        static bool Usable(Collider c) { return Alive(c) && c.enabled && c.gameObject.activeInHierarchy; }

        static void Deliver(Collider self, string message, object arg)
        {
            GameObject go = self.gameObject;
            Messages.DeliverPhysics(go, message, arg);
            Rigidbody rb = self.attachedRigidbody;
            if ((object)rb != null && !ReferenceEquals(rb.gameObject, go)) Messages.DeliverPhysics(rb.gameObject, message, arg);
        }

        static List<Action> CollisionEvents()
        {
            var enter = new List<Action>();
            var stay = new List<Action>();
            var exit = new List<Action>();
            var now = new Dictionary<PairKey, PairInfo>();
            foreach (var kv in s_Contacts)
            {
                PairInfo info = kv.Value;
                if (!Usable(info.a) || !Usable(info.b)) continue;
                bool was = s_Touching.ContainsKey(kv.Key);
                if (info.impact || Gap(info.a, info.b) <= (was ? StayTolerance : 0f)) now[kv.Key] = info;
            }
            foreach (var kv in now)
            {
                PairInfo info = kv.Value;
                bool was = s_Touching.ContainsKey(kv.Key);
                string msg = was ? "OnCollisionStay" : "OnCollisionEnter";
                (was ? stay : enter).Add(() =>
                {
                    if (Usable(info.a) && Usable(info.b)) Deliver(info.a, msg, MakeCollision(info, true));
                    if (Usable(info.a) && Usable(info.b)) Deliver(info.b, msg, MakeCollision(info, false));
                });
            }
            foreach (var kv in s_Touching)
            {
                if (now.ContainsKey(kv.Key)) continue;
                PairInfo ended = kv.Value;
                if (!Usable(ended.a) || !Usable(ended.b)) continue;
                exit.Add(() =>
                {
                    if (Usable(ended.a) && Usable(ended.b)) Deliver(ended.a, "OnCollisionExit", MakeCollision(ended, true));
                    if (Usable(ended.a) && Usable(ended.b)) Deliver(ended.b, "OnCollisionExit", MakeCollision(ended, false));
                });
            }
            s_Touching = now;
            enter.AddRange(stay);
            enter.AddRange(exit);
            return enter;
        }

        // ---- triggers -----------------------------------------------------------------------------
        // A trigger and another collider overlap; at least one of them has a Rigidbody (kinematic counts).
        static List<Action> TriggerEvents()
        {
            var enter = new List<Action>();
            var stay = new List<Action>();
            var exit = new List<Action>();
            var now = new HashSet<PairKey>();
            var all = new List<Collider>(s_Solids);
            all.AddRange(s_Triggers);
            foreach (Collider t in s_Triggers)
            {
                Rigidbody rt = t.attachedRigidbody;
                Bounds bt = t.bounds;
                foreach (Collider c in all)
                {
                    if (ReferenceEquals(c, t)) continue;
                    Rigidbody rc = c.attachedRigidbody;
                    if ((object)rt == null && (object)rc == null) continue;
                    if ((object)rt != null && ReferenceEquals(rt, rc)) continue;
                    if (Physics.LayersIgnored(t.gameObject.layer, c.gameObject.layer)) continue;
                    if (!bt.Intersects(c.bounds) || !Overlap(t, c)) continue;
                    now.Add(new PairKey(t, c));
                }
            }
            foreach (PairKey key in now)
            {
                bool was = s_TriggerPairs.Contains(key);
                string msg = was ? "OnTriggerStay" : "OnTriggerEnter";
                (was ? stay : enter).Add(() =>
                {
                    if (Usable(key.a) && Usable(key.b)) Deliver(key.a, msg, key.b);
                    if (Usable(key.a) && Usable(key.b)) Deliver(key.b, msg, key.a);
                });
            }
            foreach (PairKey key in s_TriggerPairs)
            {
                if (now.Contains(key) || !Usable(key.a) || !Usable(key.b)) continue;
                exit.Add(() =>
                {
                    if (Usable(key.a) && Usable(key.b)) Deliver(key.a, "OnTriggerExit", key.b);
                    if (Usable(key.a) && Usable(key.b)) Deliver(key.b, "OnTriggerExit", key.a);
                });
            }
            s_TriggerPairs = now;
            enter.AddRange(stay);
            enter.AddRange(exit);
            return enter;
        }

        static bool Overlap(Collider a, Collider b)
        {
            if (a is SphereCollider sa) return b.OverlapsSphere(sa.WorldCenter, sa.WorldRadius);
            if (b is SphereCollider sb) return a.OverlapsSphere(sb.WorldCenter, sb.WorldRadius);
            if (a is BoxCollider ba && b is BoxCollider bb) return BoxesOverlap(ba, bb);
            return a.bounds.Intersects(b.bounds);
        }

        static void Obb(BoxCollider box, out Vector3 center, Vector3[] axes, out Vector3 half)
        {
            Transform t = box.transform;
            Vector3 s = t.lossyScale;
            center = t.TransformPoint(box.center);
            Quaternion r = t.rotation;
            axes[0] = r * Vector3.right; axes[1] = r * Vector3.up; axes[2] = r * Vector3.forward;
            half = new Vector3(Mathf.Abs(box.size.x * s.x), Mathf.Abs(box.size.y * s.y), Mathf.Abs(box.size.z * s.z)) * 0.5f;
        }

        // Separating-axis test of two oriented boxes.
        static bool BoxesOverlap(BoxCollider a, BoxCollider b)
        {
            Vector3[] ax = new Vector3[3], bx = new Vector3[3];
            Vector3 ca, cb, ha, hb;
            Obb(a, out ca, ax, out ha);
            Obb(b, out cb, bx, out hb);
            Vector3 d = cb - ca;
            var tests = new List<Vector3>(15);
            tests.AddRange(ax);
            tests.AddRange(bx);
            for (int i = 0; i < 3; i++)
                for (int j = 0; j < 3; j++)
                {
                    Vector3 c = Vector3.Cross(ax[i], bx[j]);
                    if (c.sqrMagnitude > 1e-10f) tests.Add(c.normalized);
                }
            foreach (Vector3 l in tests)
            {
                float ra = ha.x * Mathf.Abs(Vector3.Dot(ax[0], l)) + ha.y * Mathf.Abs(Vector3.Dot(ax[1], l)) + ha.z * Mathf.Abs(Vector3.Dot(ax[2], l));
                float rb = hb.x * Mathf.Abs(Vector3.Dot(bx[0], l)) + hb.y * Mathf.Abs(Vector3.Dot(bx[1], l)) + hb.z * Mathf.Abs(Vector3.Dot(bx[2], l));
                if (Mathf.Abs(Vector3.Dot(d, l)) > ra + rb) return false;
            }
            return true;
        }
    }
}
