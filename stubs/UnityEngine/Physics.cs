// Stand-in for the Unity engine's physics (PhysX is not part of this project): only what the golf ball and a
// placeholder course need. Rigidbodies move under gravity, forces and drag in the engine's fixed steps; a
// body collides as a sphere against the static colliders (boxes, spheres, mesh colliders taken as the box of
// their mesh bounds), sending OnCollisionEnter/Stay/Exit and OnTriggerEnter/Exit to both objects (the UI's
// layers collide with nothing); a fast body stops where it first meets a collider (continuous collision);
// rays and lines are cast against every enabled collider of the masked layers, triggers included (Unity 4's
// default).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

    public struct ContactPoint
    {
        public Vector3 point { get; internal set; }
        public Vector3 normal { get; internal set; }
        public Collider thisCollider { get; internal set; }
        public Collider otherCollider { get; internal set; }
    }

    public struct RaycastHit
    {
        public Vector3 point { get; set; }
        public Vector3 normal { get; set; }
        public float distance { get; set; }
        public Collider collider { get; internal set; }

        public Transform transform
        {
            get { return collider == null ? null : collider.transform; }
        }

        public Rigidbody rigidbody
        {
            get { return collider == null ? null : collider.attachedRigidbody; }
        }
    }

    public class SphereCollider : Collider
    {
        [SerializeField] Vector3 m_Center;
        [SerializeField] float m_Radius = 0.5f;

        public Vector3 center
        {
            get { return m_Center; }
            set { m_Center = value; }
        }

        public float radius
        {
            get { return m_Radius; }
            set { m_Radius = value; }
        }

        internal float WorldRadius
        {
            get
            {
                Vector3 s = transform.lossyScale;
                return m_Radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z)));
            }
        }

        public override Bounds bounds
        {
            get { float d = WorldRadius * 2f; return new Bounds(transform.TransformPoint(m_Center), new Vector3(d, d, d)); }
        }
    }

    /// <summary>A mesh collider collides and is hit as the box of its mesh's bounds.</summary>
    public class MeshCollider : Collider
    {
        [SerializeField] Mesh m_Mesh;
        [SerializeField] bool m_Convex;
        [SerializeField] bool m_SmoothSphereCollisions;

        public Mesh sharedMesh
        {
            get { return m_Mesh; }
            set { m_Mesh = value; }
        }

        public bool convex
        {
            get { return m_Convex; }
            set { m_Convex = value; }
        }

        public bool smoothSphereCollisions
        {
            get { return m_SmoothSphereCollisions; }
            set { m_SmoothSphereCollisions = value; }
        }

        /// <summary>The mesh's own bounds (from its vertices when they were never calculated).</summary>
        internal Bounds LocalBounds
        {
            get
            {
                if (m_Mesh == null) return new Bounds(Vector3.zero, Vector3.zero);
                Bounds b = m_Mesh.bounds;
                if (b.size != Vector3.zero) return b;
                Vector3[] vs = m_Mesh.vertices;
                if (vs.Length == 0) return b;
                b = new Bounds(vs[0], Vector3.zero);
                foreach (Vector3 v in vs) b.Encapsulate(v);
                return b;
            }
        }

        public override Bounds bounds
        {
            get
            {
                Bounds b = LocalBounds;
                // The box is scaled but not rotated, so a rotated mesh collider reports a box
                // aligned with its own axes. Unity's Collider.bounds is the world axis-aligned box
                // that encloses the rotated collider, which is larger for a rotated shape.
                return new Bounds(transform.TransformPoint(b.center), Physics.Abs(Vector3.Scale(b.size, transform.lossyScale)));
            }
        }
    }

    public static class Physics
    {
        public const int IgnoreRaycastLayer = 1 << 2;
        public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;

        public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);

        /// <summary>Contacts closing slower than this do not bounce.</summary>
        public static float bounceThreshold = 2f;

        /// <summary>Time a body stays under its sleep thresholds before it sleeps (PhysX's wake counter).</summary>
        const float SleepDelay = 0.4f;
        const float ContactOffset = 0.001f;
        const float DefaultFriction = 0.6f;

        static bool hooked;

        internal static void EnsureHooked()
        {
            if (hooked) return;
            hooked = true;
            Engine.FixedStep += Simulate;
        }

        /// <summary>The layer collision matrix: the UI's layers (named with "UI") collide with nothing.</summary>
        static bool IsUiLayer(int layer)
        {
            return LayerMask.LayerToName(layer).Contains("UI");
        }

        static float Axis(Vector3 v, int i)
        {
            return i == 0 ? v.x : i == 1 ? v.y : v.z;
        }

        static Vector3 WithAxis(Vector3 v, int i, float value)
        {
            if (i == 0) v.x = value;
            else if (i == 1) v.y = value;
            else v.z = value;
            return v;
        }

        internal static Vector3 Abs(Vector3 v)
        {
            return new Vector3(Mathf.Abs(v.x), Mathf.Abs(v.y), Mathf.Abs(v.z));
        }

        // ---------------------------------------------------------------- queries

        public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit hit;
            return Raycast(origin, direction, out hit, maxDistance, layerMask);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit[] hits = RaycastAll(origin, direction, maxDistance, layerMask);
            hitInfo = new RaycastHit();
            if (hits.Length == 0) return false;
            hitInfo = hits.OrderBy(h => h.distance).First();
            return true;
        }

        public static bool Raycast(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, maxDistance, layerMask);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return Raycast(ray.origin, ray.direction, out hitInfo, maxDistance, layerMask);
        }

        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            return RaycastAll(ray.origin, ray.direction, maxDistance, layerMask);
        }

        /// <summary>Every collider the ray enters within the distance, in no particular order (as Unity). A ray
        /// that starts inside a collider does not hit it.</summary>
        public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float maxDistance = float.PositiveInfinity, int layerMask = DefaultRaycastLayers)
        {
            List<RaycastHit> hits = new List<RaycastHit>();
            if (direction.sqrMagnitude == 0f) return hits.ToArray();
            Vector3 dir = direction.normalized;
            foreach (Collider c in ActiveColliders())
            {
                if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
                RaycastHit hit;
                if (RayCollider(c, origin, dir, maxDistance, out hit)) hits.Add(hit);
            }
            return hits.ToArray();
        }

        public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers)
        {
            RaycastHit hit;
            return Linecast(start, end, out hit, layerMask);
        }

        public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
        {
            Vector3 d = end - start;
            return Raycast(start, d, out hitInfo, d.magnitude, layerMask);
        }

        static IEnumerable<Collider> ActiveColliders()
        {
            foreach (GameObject go in Engine.SceneObjects())
            {
                if (!go.activeInHierarchy) continue;
                foreach (Component c in go.components)
                {
                    Collider col = c as Collider;
                    if (col != null && !col.isDestroyed && col.enabled) yield return col;
                }
            }
        }

        static bool RayCollider(Collider c, Vector3 origin, Vector3 dir, float maxDistance, out RaycastHit hit)
        {
            hit = new RaycastHit();
            SphereCollider sphere = c as SphereCollider;
            if (sphere != null)
            {
                Vector3 center = c.transform.TransformPoint(sphere.center);
                float r = sphere.WorldRadius;
                Vector3 oc = origin - center;
                if (oc.sqrMagnitude <= r * r) return false;
                float b = Vector3.Dot(oc, dir);
                float disc = b * b - (oc.sqrMagnitude - r * r);
                if (disc < 0f) return false;
                float t = -b - Mathf.Sqrt(disc);
                if (t < 0f || t > maxDistance) return false;
                Vector3 p = origin + dir * t;
                hit = new RaycastHit { point = p, normal = (p - center).normalized, distance = t, collider = c };
                return true;
            }
            Vector3 bc, half;
            Quaternion rot;
            if (!Box(c, out bc, out rot, out half)) return false;
            Quaternion inv = Quaternion.Inverse(rot);
            Vector3 o = inv * (origin - bc);
            Vector3 d = inv * dir;
            float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
            int axis = -1;
            float sign = 0f;
            for (int i = 0; i < 3; i++)
            {
                float oi = Axis(o, i), di = Axis(d, i), hi = Axis(half, i);
                if (Mathf.Abs(di) < 1e-9f)
                {
                    if (oi < -hi || oi > hi) return false;
                    continue;
                }
                float t1 = (-hi - oi) / di, t2 = (hi - oi) / di;
                float s = -1f;
                if (t1 > t2) { float tmp = t1; t1 = t2; t2 = tmp; s = 1f; }
                if (t1 > tmin) { tmin = t1; axis = i; sign = s; }
                if (t2 < tmax) tmax = t2;
                if (tmin > tmax) return false;
            }
            if (axis < 0 || tmin < 0f || tmin > maxDistance) return false;
            Vector3 n = WithAxis(Vector3.zero, axis, sign);
            hit = new RaycastHit { point = origin + dir * tmin, normal = rot * n, distance = tmin, collider = c };
            return true;
        }

        /// <summary>The world box of a box or mesh collider.</summary>
        static bool Box(Collider c, out Vector3 center, out Quaternion rotation, out Vector3 half)
        {
            Transform t = c.transform;
            rotation = t.rotation;
            BoxCollider box = c as BoxCollider;
            if (box != null)
            {
                center = t.TransformPoint(box.center);
                half = Abs(Vector3.Scale(box.size, t.lossyScale)) * 0.5f;
                return true;
            }
            MeshCollider mesh = c as MeshCollider;
            if (mesh != null && mesh.sharedMesh != null)
            {
                Bounds b = mesh.LocalBounds;
                center = t.TransformPoint(b.center);
                half = Abs(Vector3.Scale(b.extents, t.lossyScale));
                return true;
            }
            center = Vector3.zero;
            half = Vector3.zero;
            return false;
        }

        // ---------------------------------------------------------------- simulation

        struct Contact
        {
            public Collider other;
            public Vector3 normal;
            public Vector3 point;
            public float penetration;
        }

        static void Simulate(float dt)
        {
            List<Collider> colliders = ActiveColliders().ToList();
            List<Rigidbody> bodies = new List<Rigidbody>();
            foreach (Collider c in colliders.ToArray())
            {
                if (c.attachedRigidbody != null && !bodies.Contains(c.attachedRigidbody)) bodies.Add(c.attachedRigidbody);
            }
            foreach (GameObject go in Engine.SceneObjects())
            {
                Rigidbody rb = go.activeInHierarchy ? go.GetComponent<Rigidbody>() : null;
                if (rb != null && !bodies.Contains(rb)) bodies.Add(rb);
            }
            // Only colliders without an attached Rigidbody take part in contacts and triggers, so
            // two rigidbodies never collide or trigger with each other in this stub, unlike Unity,
            // where dynamic bodies collide with one another.
            List<Collider> statics = colliders.Where(c => c.attachedRigidbody == null && !IsUiLayer(c.gameObject.layer)).ToList();
            foreach (Rigidbody rb in bodies)
            {
                if (rb.isDestroyed || !rb.gameObject.activeInHierarchy) continue;
                Step(rb, statics, dt);
            }
            foreach (Rigidbody rb in Rigidbody.WithContacts.ToArray())
            {
                if (rb.isDestroyed || !rb.gameObject.activeInHierarchy) EndContacts(rb);
            }
        }

        static void Step(Rigidbody rb, List<Collider> statics, float dt)
        {
            if (rb.sleepRequested) rb.FallAsleep();
            if (rb.isKinematic)
            {
                rb.ClearPending();
                EndCollisions(rb);
                UpdateTriggers(rb, statics);
                return;
            }
            if (rb.sleeping)
            {
                rb.ClearPending();
                UpdateTriggers(rb, statics);
                return;
            }
            Vector3 v = rb.linearVelocity + rb.pendingVelocity + rb.pendingAcceleration * dt;
            Vector3 w = rb.angularVelocityValue + rb.pendingAngularVelocity + rb.pendingAngularAcceleration * dt;
            rb.ClearPending();
            if (rb.useGravity) v += gravity * dt;
            v *= Mathf.Max(0f, 1f - rb.drag * dt);
            w *= Mathf.Max(0f, 1f - rb.angularDrag * dt);
            if (w.magnitude > rb.maxAngularVelocity) w = w.normalized * rb.maxAngularVelocity;

            Transform t = rb.transform;
            Vector3 centerOffset;
            float radius;
            Collider own = rb.Shape(out centerOffset, out radius);
            t.position = t.position + Sweep(rb, own, t.position + centerOffset, radius, v * dt, statics);
            float angle = w.magnitude * dt * Mathf.Rad2Deg;
            if (angle > 0f) t.rotation = Quaternion.AngleAxis(angle, w.normalized) * t.rotation;

            List<Contact> contacts = new List<Contact>();
            Vector3 velocityBefore = v;
            if (own != null)
            {
                foreach (Collider c in statics)
                {
                    if (c.isTrigger || c.gameObject == rb.gameObject) continue;
                    Contact contact;
                    if (!SphereContact(c, t.position + centerOffset, radius, out contact)) continue;
                    contacts.Add(contact);
                    if (contact.penetration > 0f) t.position = t.position + contact.normal * contact.penetration;
                    float vn = Vector3.Dot(v, contact.normal);
                    if (vn >= 0f) continue;
                    // Bounciness is always the average of the two materials, and a collider
                    // without a material counts as 0. Unity instead applies each material's
                    // bounceCombine mode.
                    float e = (Bounciness(own) + Bounciness(c)) * 0.5f;
                    if (-vn < bounceThreshold) e = 0f;
                    float jn = -(1f + e) * vn;
                    v += contact.normal * jn;
                    // Coulomb friction at the contact point, moving both the linear and the angular velocity.
                    Vector3 arm = -contact.normal * radius;
                    Vector3 vc = v + Vector3.Cross(w, arm);
                    Vector3 vt = vc - contact.normal * Vector3.Dot(vc, contact.normal);
                    float vtm = vt.magnitude;
                    if (vtm > 1e-6f)
                    {
                        // Friction is likewise always averaged and uses dynamicFriction only, so
                        // staticFriction and frictionCombine are ignored, and a collider without a
                        // material counts as 0.6.
                        float mu = (Friction(own) + Friction(c)) * 0.5f;
                        // The body is treated as a uniform solid sphere whatever its collider
                        // shape, mass or inertiaTensor, which Unity's solver would use. With
                        // inertia 0.4 r² the factor k is 1 + 1 / 0.4 = 3.5, so the largest
                        // friction impulse, vtm / 3.5, exactly stops the slip at the contact
                        // point.
                        float inertia = 0.4f * radius * radius;
                        float k = 1f + radius * radius / inertia;
                        float jt = Mathf.Min(mu * jn, vtm / k);
                        Vector3 j = -vt / vtm * jt;
                        v += j;
                        w += Vector3.Cross(arm, j) / inertia;
                    }
                }
            }
            rb.linearVelocity = v;
            rb.angularVelocityValue = w;

            if (v.magnitude < rb.sleepVelocity && w.magnitude < rb.sleepAngularVelocity)
            {
                rb.sleepTimer += dt;
                if (rb.sleepTimer >= SleepDelay) rb.FallAsleep();
            }
            else
            {
                rb.sleepTimer = 0f;
            }

            SendCollisions(rb, own, contacts, velocityBefore);
            UpdateTriggers(rb, statics);
        }

        /// <summary>
        /// Continuous collision of a fast body: a move longer than half its radius stops where the sphere
        /// first meets a solid collider along it (cast from its centre), so it cannot pass into or through one.
        /// </summary>
        static Vector3 Sweep(Rigidbody rb, Collider own, Vector3 center, float radius, Vector3 move, List<Collider> statics)
        {
            float length = move.magnitude;
            // Every body with a collider is swept once its step is longer than half its radius,
            // whatever its collision detection mode, while Unity sweeps only in the continuous
            // modes and not in the default Discrete mode. For example, with radius 0.02 and a 0.02
            // s step, speeds above 0.5 m/s are swept.
            if (own == null || length <= radius * 0.5f) return move;
            Vector3 dir = move / length;
            float nearest = float.PositiveInfinity;
            RaycastHit first = new RaycastHit();
            foreach (Collider c in statics)
            {
                if (c.isTrigger || c.gameObject == rb.gameObject) continue;
                RaycastHit hit;
                if (RayCollider(c, center, dir, length + radius, out hit) && hit.distance < nearest)
                {
                    nearest = hit.distance;
                    first = hit;
                }
            }
            if (first.collider == null) return move;
            float cos = Mathf.Max(-Vector3.Dot(dir, first.normal), 0.2f);
            float travel = Mathf.Clamp(first.distance - radius / cos, 0f, length);
            return dir * travel;
        }

        static float Bounciness(Collider c)
        {
            return c.sharedMaterial == null ? 0f : c.sharedMaterial.bounciness;
        }

        static float Friction(Collider c)
        {
            return c.sharedMaterial == null ? DefaultFriction : c.sharedMaterial.dynamicFriction;
        }

        /// <summary>Whether a sphere touches the collider; the normal points from the collider to the sphere.</summary>
        static bool SphereContact(Collider c, Vector3 center, float radius, out Contact contact)
        {
            contact = new Contact { other = c };
            SphereCollider sphere = c as SphereCollider;
            if (sphere != null)
            {
                Vector3 sc = c.transform.TransformPoint(sphere.center);
                float sr = sphere.WorldRadius;
                Vector3 d = center - sc;
                float dist = d.magnitude;
                if (dist >= radius + sr + ContactOffset) return false;
                contact.normal = dist > 1e-6f ? d / dist : Vector3.up;
                contact.penetration = radius + sr - dist;
                contact.point = sc + contact.normal * sr;
                return true;
            }
            Vector3 bc, half;
            Quaternion rot;
            if (!Box(c, out bc, out rot, out half)) return false;
            Vector3 local = Quaternion.Inverse(rot) * (center - bc);
            Vector3 clamped = new Vector3(Mathf.Clamp(local.x, -half.x, half.x), Mathf.Clamp(local.y, -half.y, half.y), Mathf.Clamp(local.z, -half.z, half.z));
            Vector3 diff = local - clamped;
            float distance = diff.magnitude;
            Vector3 n;
            if (distance > 1e-6f)
            {
                if (distance >= radius + ContactOffset) return false;
                n = diff / distance;
                contact.penetration = radius - distance;
            }
            else
            {
                // The centre is inside the box: out through the nearest face.
                int axis = 0;
                float least = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float depth = Axis(half, i) - Mathf.Abs(Axis(local, i));
                    if (depth < least) { least = depth; axis = i; }
                }
                float side = Axis(local, axis) < 0f ? -1f : 1f;
                n = WithAxis(Vector3.zero, axis, side);
                clamped = WithAxis(clamped, axis, Axis(half, axis) * side);
                contact.penetration = least + radius;
            }
            contact.normal = rot * n;
            contact.point = bc + rot * clamped;
            return true;
        }

        static void SendCollisions(Rigidbody rb, Collider own, List<Contact> contacts, Vector3 velocity)
        {
            Dictionary<Collider, List<Contact>> now = new Dictionary<Collider, List<Contact>>();
            foreach (Contact c in contacts)
            {
                List<Contact> list;
                if (!now.TryGetValue(c.other, out list)) now[c.other] = list = new List<Contact>();
                list.Add(c);
            }
            List<Collider> before = rb.touching.ToList();
            rb.touching.Clear();
            rb.touching.AddRange(now.Keys);
            Rigidbody.Track(rb);
            foreach (KeyValuePair<Collider, List<Contact>> pair in now)
            {
                string message = before.Contains(pair.Key) ? "OnCollisionStay" : "OnCollisionEnter";
                Send(rb, own, pair.Key, pair.Value, velocity, message);
            }
            foreach (Collider gone in before)
            {
                if (!now.ContainsKey(gone)) Send(rb, own, gone, new List<Contact>(), velocity, "OnCollisionExit");
            }
        }

        static void EndCollisions(Rigidbody rb)
        {
            if (rb.touching.Count == 0) return;
            Vector3 centerOffset;
            float radius;
            Collider own = rb.Shape(out centerOffset, out radius);
            foreach (Collider gone in rb.touching.ToArray()) Send(rb, own, gone, new List<Contact>(), rb.linearVelocity, "OnCollisionExit");
            rb.touching.Clear();
        }

        static void EndContacts(Rigidbody rb)
        {
            rb.touching.Clear();
            rb.triggers.Clear();
            Rigidbody.WithContacts.Remove(rb);
        }

        static void Send(Rigidbody rb, Collider own, Collider other, List<Contact> contacts, Vector3 velocity, string message)
        {
            Collision mine = new Collision
            {
                collider = other,
                rigidbody = null,
                relativeVelocity = -velocity,
                contacts = contacts.Select(c => new ContactPoint { point = c.point, normal = c.normal, thisCollider = own, otherCollider = other }).ToArray()
            };
            Collision theirs = new Collision
            {
                collider = own,
                rigidbody = rb,
                relativeVelocity = velocity,
                contacts = contacts.Select(c => new ContactPoint { point = c.point, normal = -c.normal, thisCollider = other, otherCollider = own }).ToArray()
            };
            Messages.Send(rb.gameObject, message, mine, true);
            if (!other.isDestroyed && other.gameObject != null) Messages.Send(other.gameObject, message, theirs, true);
        }

        static void UpdateTriggers(Rigidbody rb, List<Collider> statics)
        {
            Vector3 centerOffset;
            float radius;
            Collider own = rb.Shape(out centerOffset, out radius);
            List<Collider> inside = new List<Collider>();
            if (own != null)
            {
                Vector3 center = rb.transform.position + centerOffset;
                foreach (Collider c in statics)
                {
                    if (c.gameObject == rb.gameObject) continue;
                    if (!c.isTrigger && !own.isTrigger) continue;
                    Contact contact;
                    if (SphereContact(c, center, radius, out contact) && contact.penetration > 0f) inside.Add(c);
                }
            }
            List<Collider> before = rb.triggers.ToList();
            rb.triggers.Clear();
            rb.triggers.AddRange(inside);
            Rigidbody.Track(rb);
            // Only OnTriggerEnter and OnTriggerExit are sent, while Unity also sends OnTriggerStay
            // every fixed step as long as a collider stays inside.
            foreach (Collider c in inside)
            {
                if (before.Contains(c)) continue;
                Messages.Send(rb.gameObject, "OnTriggerEnter", c, true);
                if (own != null) Messages.Send(c.gameObject, "OnTriggerEnter", own, true);
            }
            foreach (Collider c in before)
            {
                if (inside.Contains(c)) continue;
                Messages.Send(rb.gameObject, "OnTriggerExit", c, true);
                if (own != null && !c.isDestroyed) Messages.Send(c.gameObject, "OnTriggerExit", own, true);
            }
        }
    }
}
