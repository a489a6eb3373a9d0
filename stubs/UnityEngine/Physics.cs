// Stand-in for UnityEngine.Physics, RaycastHit, Collision and ContactPoint. Not a physics engine:
// Raycast finds the nearest enabled Box/MeshCollider; Step (run by the engine loop each frame)
// moves non-kinematic bodies upright (gravity, forces, drag, wheels that hold them up, steer them
// like a bicycle and stop sideways slip), keeps locked joints' connected bodies trailing behind,
// rests wheelless bodies on what is below them, and sends trigger messages. There is no collision
// solver: OnCollisionEnter comes only from the host or a test, with a Collision they build.
using System;
using System.Collections.Generic;
using StandIn;

namespace UnityEngine
{
    public static class Physics
    {
        const int DefaultMask = ~(1 << 2); // every layer but "Ignore Raycast"
        const float SideGrip = 0.8f;       // share of sideways speed grounded wheels take away per step
        const float HoldSpeed = 0.3f;      // braked wheels stop a body slower than this (m/s)
        const float GroundFriction = 6f;   // slowing of a wheelless body resting on the ground (m/s²)
        static readonly Vector3 Gravity = new Vector3(0f, -9.81f, 0f);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(ray.origin, ray.direction, maxDistance, DefaultMask, null, true, out hitInfo);
        }

        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            return Cast(ray.origin, ray.direction, maxDistance, layerMask, null, true, out hitInfo);
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
        {
            return Cast(origin, direction.normalized, maxDistance, DefaultMask, null, true, out hitInfo);
        }

        // The nearest hit of a ray (d of unit length) on live colliders in the mask, skipping those of
        // the body 'ignore', and triggers unless asked.
        internal static bool Cast(Vector3 o, Vector3 d, float max, int mask, Rigidbody ignore, bool triggers, out RaycastHit hit)
        {
            hit = default;
            if (d.sqrMagnitude == 0 || !(max > 0)) return false;
            Collider best = null;
            float bestT = max;
            List<Collider> all = Collider.all;
            for (int i = 0; i < all.Count; i++)
            {
                Collider c = all[i];
                GameObject g = c.owner;
                if (!c.enabled || c.destroyed || ((1 << g.layer) & mask) == 0 || (c.isTrigger && !triggers) || g.isAsset || g.destroyed) continue;
                if (!c.Raycast(o, d, bestT, out float t) || t > bestT || !g.activeInHierarchy) continue;
                if (ignore != null && ReferenceEquals(c.attachedRigidbody, ignore)) continue;
                best = c; bestT = t;
            }
            if (best == null) return false;
            hit = new RaycastHit(best, o + d * bestT, bestT);
            return true;
        }

        internal static bool InScene(Component c)
        {
            return !c.destroyed && !c.owner.isAsset && !c.owner.destroyed && c.owner.activeInHierarchy;
        }

        static readonly Dictionary<Rigidbody, List<WheelCollider>> wheelsOf =
            new Dictionary<Rigidbody, List<WheelCollider>>(ReferenceEqualityComparer.Instance);

        // One fixed step of dt seconds.
        internal static void Step(float dt)
        {
            wheelsOf.Clear();
            foreach (WheelCollider w in WheelCollider.wheels)
            {
                w.grounded = false;
                Rigidbody r = w.Live ? w.attachedRigidbody : null;
                if (r == null) continue;
                if (!wheelsOf.TryGetValue(r, out List<WheelCollider> list)) wheelsOf[r] = list = new List<WheelCollider>();
                list.Add(w);
            }
            var moving = new List<Rigidbody>();
            foreach (Rigidbody b in Rigidbody.all)
            {
                if (b.isKinematic || !InScene(b)) { b.force = Vector3.zero; continue; }
                b.stepStart = b.transform.position;
                moving.Add(b);
            }
            foreach (Rigidbody b in moving)
            {
                wheelsOf.TryGetValue(b, out List<WheelCollider> wheels);
                Move(b, wheels, dt);
            }
            foreach (ConfigurableJoint j in ConfigurableJoint.all) Trail(j, dt);
            Triggers();
        }

        static void Move(Rigidbody b, List<WheelCollider> wheels, float dt)
        {
            Transform t = b.transform;
            float m = Math.Max(b.mass, 1e-4f);
            Vector3 v = b.velocity, f = b.force + (b.useGravity ? Gravity * m : Vector3.zero);
            b.force = Vector3.zero;
            if (wheels == null) { MoveFree(b, t, v, f, m, dt); return; }

            // Suspension along the body's up axis, solved implicitly so stiff springs stay steady.
            Vector3 up = t.up, fwd = t.forward;
            float s = Vector3.Dot(v, up), fUp = Vector3.Dot(f, up), push = 0, give = 0;
            int grounded = 0;
            foreach (WheelCollider w in wheels)
            {
                float susp = Math.Max(w.suspensionDistance, 0f), len = susp + w.radius;
                w.hitDistance = float.PositiveInfinity;
                if (!Cast(w.transform.position, -up, len + Math.Max(0f, -s * dt) + 0.01f, DefaultMask, b, false, out RaycastHit hit)) continue;
                w.hitDistance = hit.distance;
                if (!(w.grounded = hit.distance <= len)) continue;
                grounded++;
                float x = Math.Min(len - hit.distance, susp);
                push += w.suspensionSpring.spring * (x - w.suspensionSpring.targetPosition * susp);
                give += w.suspensionSpring.spring * dt + w.suspensionSpring.damper;
            }
            float s2 = (m * s + dt * (fUp + push)) / (m + dt * give);
            if (push - give * s2 < 0) s2 = s + dt * fUp / m; // wheels push, never pull
            v = (v - up * s + (f - up * fUp) * (dt / m) + up * s2) * (1f / (1f + b.drag * dt));

            if (grounded > 0)
            {
                // Bicycle steering: the steered wheels' axle turns the body about the other axle.
                float zs = 0, zu = 0, steer = 0;
                int ns = 0, nu = 0;
                Vector3 pivot = Vector3.zero;
                foreach (WheelCollider w in wheels)
                {
                    Vector3 p = w.transform.position;
                    float z = Vector3.Dot(p - t.position, fwd);
                    if (Math.Abs(w.steerAngle) <= 0.01f) { zu += z; pivot += p; nu++; }
                    else if (w.grounded) { zs += z; steer += w.steerAngle; ns++; }
                }
                float rate = 0, wheelbase = ns > 0 && nu > 0 ? zs / ns - zu / nu : 0;
                if (Math.Abs(wheelbase) > 0.05f) rate = Vector3.Dot(v, fwd) * (float)Math.Tan(steer / ns * Mathf.Deg2Rad) / wheelbase;
                b.yawRate = Mathf.Clamp(rate, -b.maxAngularVelocity, b.maxAngularVelocity);
                Turn(t, ref v, b.yawRate * dt * Mathf.Rad2Deg, up, nu > 0 ? pivot / nu : t.position);

                // Grounded wheels take away sideways slip and brakes hold a body that has nearly stopped.
                Vector3 right = t.right;
                v -= right * (Vector3.Dot(v, right) * SideGrip * grounded / wheels.Count);
                float brake = 0;
                foreach (WheelCollider w in wheels) if (w.grounded && w.brakeTorque > 0) brake += w.brakeTorque / Math.Max(w.radius, 0.05f);
                Vector3 h = v - up * Vector3.Dot(v, up);
                float speed = h.magnitude, slow = brake / m * dt;
                if (brake > 0) v -= speed <= HoldSpeed + slow ? h : h * (slow / speed);
            }
            else
            {
                b.yawRate *= 1f / (1f + b.angularDrag * dt);
                Turn(t, ref v, b.yawRate * dt * Mathf.Rad2Deg, up, t.position);
            }

            // Never below full compression: lift the body instead of letting a wheel sink in.
            float lift = 0, rise = Vector3.Dot(v, up) * dt;
            foreach (WheelCollider w in wheels)
                if (!float.IsInfinity(w.hitDistance)) lift = Math.Max(lift, w.radius - (w.hitDistance + rise));
            Vector3 pos = t.position + v * dt;
            if (lift > 0)
            {
                pos += up * lift;
                float su = Vector3.Dot(v, up);
                if (su < 0) v -= up * su;
            }
            t.position = pos;
            b.velocity = v;
        }

        // Turns the body (and its velocity) about the up axis through pivot.
        static void Turn(Transform t, ref Vector3 v, float degrees, Vector3 up, Vector3 pivot)
        {
            if (degrees == 0 || float.IsNaN(degrees)) return;
            Quaternion q = Quaternion.AngleAxis(degrees, up);
            Vector3 p = t.position;
            t.rotation = Normalized(q * t.rotation);
            t.position = pivot + q * (p - pivot);
            v = q * v;
        }

        static Quaternion Normalized(Quaternion q)
        {
            float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
            return n > 0 ? new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n) : Quaternion.identity;
        }

        // A body without wheels falls and comes to rest on what is below its colliders.
        static void MoveFree(Rigidbody b, Transform t, Vector3 v, Vector3 f, float m, float dt)
        {
            v = (v + f * (dt / m)) * (1f / (1f + b.drag * dt));
            Vector3 pos = t.position + v * dt;
            if (Extent(t, out Bounds box)
                && Cast(box.center, Vector3.down, box.extents.y + Math.Max(0f, -v.y * dt) + 0.01f, DefaultMask, b, false, out RaycastHit hit))
            {
                float bottom = box.min.y + v.y * dt;
                if (bottom <= hit.point.y)
                {
                    pos.y += hit.point.y - bottom;
                    if (v.y < 0) v.y = 0;
                    Vector3 h = new Vector3(v.x, 0, v.z);
                    float speed = h.magnitude, slow = GroundFriction * dt;
                    v -= speed <= slow ? h : h * (slow / speed);
                }
            }
            t.position = pos;
            b.velocity = v;
        }

        // World bounds of the solid colliders that belong to the body.
        static bool Extent(Transform t, out Bounds box)
        {
            box = default;
            bool any = false;
            foreach (Component c in t.gameObject.components)
            {
                if (!(c is Collider col) || col is WheelCollider || col.isTrigger || !col.Live || !col.Refresh()) continue;
                if (any) { box.Encapsulate(col.world.min); box.Encapsulate(col.world.max); } else box = col.world;
                any = true;
            }
            foreach (Transform child in t.children)
            {
                if (child.gameObject.GetComponent<Rigidbody>() != null || !Extent(child, out Bounds cb)) continue;
                if (any) { box.Encapsulate(cb.min); box.Encapsulate(cb.max); } else box = cb;
                any = true;
            }
            return any;
        }

        // A joint with locked linear motion puts the connected body's connectedAnchor on its own
        // anchor and swings that body to trail behind, like a trailer on its hitch.
        static void Trail(ConfigurableJoint j, float dt)
        {
            Rigidbody c = j.connectedBody;
            if (c == null || !InScene(j) || !InScene(c) || c.isKinematic || j.xMotion != ConfigurableJointMotion.Locked
                || j.yMotion != ConfigurableJointMotion.Locked || j.zMotion != ConfigurableJointMotion.Locked) return;
            Transform bt = c.transform;
            Vector3 p = j.transform.ToWorld(j.anchor);
            if (j.autoConfigureConnectedAnchor && !ReferenceEquals(j.configuredFor, c)) j.connectedAnchor = bt.ToLocal(p);
            j.configuredFor = c;

            // The connected body pivots about its wheels' axle (its origin when it has none).
            Vector3 axle = Vector3.zero;
            if (wheelsOf.TryGetValue(c, out List<WheelCollider> wheels))
            {
                foreach (WheelCollider w in wheels) axle += bt.ToLocal(w.transform.position);
                axle /= wheels.Count;
            }
            Vector3 rear = bt.ToWorld(axle), want = p - rear, have = bt.ToWorld(j.connectedAnchor) - rear;
            if (want.x * want.x + want.z * want.z > 1e-6f && have.x * have.x + have.z * have.z > 1e-6f)
            {
                float turn = Mathf.DeltaAngle((float)Math.Atan2(have.x, have.z) * Mathf.Rad2Deg, (float)Math.Atan2(want.x, want.z) * Mathf.Rad2Deg);
                bt.rotation = Normalized(Quaternion.AngleAxis(turn, Vector3.up) * bt.rotation);
            }
            bt.position += p - bt.ToWorld(j.connectedAnchor);
            c.velocity = (bt.position - c.stepStart) / dt;
        }

        // Trigger pairs (trigger, solid collider of another object with a Rigidbody) by their ids.
        static Dictionary<long, (Collider trigger, Collider other)> touching = new Dictionary<long, (Collider, Collider)>();
        static Dictionary<long, (Collider trigger, Collider other)> overlapping = new Dictionary<long, (Collider, Collider)>();

        static void Triggers()
        {
            var triggers = new List<Collider>();
            foreach (Collider c in Collider.all) if (c.isTrigger && !(c is WheelCollider) && c.Live && c.Refresh()) triggers.Add(c);
            overlapping.Clear();
            if (triggers.Count > 0)
            {
                var solids = new List<(Collider col, Rigidbody body)>();
                foreach (Collider c in Collider.all)
                {
                    if (c.isTrigger || c is WheelCollider || !c.Live || !c.Refresh()) continue;
                    Rigidbody r = c.attachedRigidbody;
                    if (r != null) solids.Add((c, r));
                }
                foreach (Collider tr in triggers)
                {
                    Rigidbody own = tr.attachedRigidbody;
                    foreach ((Collider o, Rigidbody r) in solids)
                        if (!ReferenceEquals(r, own) && !ReferenceEquals(o.owner, tr.owner) && tr.world.Intersects(o.world))
                            overlapping[((long)tr.id << 32) | (uint)o.id] = (tr, o);
                }
            }
            foreach (var pair in overlapping)
                Send(pair.Value.trigger, pair.Value.other, touching.ContainsKey(pair.Key) ? "OnTriggerStay" : "OnTriggerEnter");
            foreach (var pair in touching)
                if (!overlapping.ContainsKey(pair.Key) && pair.Value.trigger.Live && pair.Value.other.Live)
                    Send(pair.Value.trigger, pair.Value.other, "OnTriggerExit");
            (touching, overlapping) = (overlapping, touching);
        }

        // Both sides hear of it, and so does the object holding each side's Rigidbody.
        static void Send(Collider trigger, Collider other, string message)
        {
            SendTo(trigger, other, message);
            SendTo(other, trigger, message);
        }

        static void SendTo(Collider self, Collider other, string message)
        {
            Engine.SendMessage(self.gameObject, message, other);
            Rigidbody r = self.attachedRigidbody;
            if (r != null && !ReferenceEquals(r.gameObject, self.gameObject)) Engine.SendMessage(r.gameObject, message, other);
        }
    }

    public struct RaycastHit
    {
        readonly Collider hitCollider;

        internal RaycastHit(Collider collider, Vector3 point, float distance)
        {
            hitCollider = collider;
            this.point = point;
            this.distance = distance;
        }

        public Vector3 point { get; }
        public float distance { get; }
        public Collider collider { get { return hitCollider; } }

        // The Rigidbody's transform when the collider belongs to one, else the collider's.
        public Transform transform
        {
            get
            {
                if (hitCollider == null) return null;
                Rigidbody r = hitCollider.attachedRigidbody;
                return r != null ? r.transform : hitCollider.transform;
            }
        }
    }

    public class Collision
    {
        // Made by the host or a test in place of a collision solver: the collider hit, the
        // relative velocity of the two bodies and the point of contact.
        public Collision(Collider other, Vector3 relativeVelocity, Vector3 point)
        {
            this.relativeVelocity = relativeVelocity;
            rigidbody = other == null ? null : other.attachedRigidbody;
            transform = rigidbody != null ? rigidbody.transform : other == null ? null : other.transform;
            contacts = new[] { new ContactPoint(point) };
        }

        public Vector3 relativeVelocity { get; }
        public Rigidbody rigidbody { get; }
        public Transform transform { get; }
        public ContactPoint[] contacts { get; }
    }

    public struct ContactPoint
    {
        internal ContactPoint(Vector3 point) { this.point = point; }
        public Vector3 point { get; }
    }
}
