// Stand-in for UnityEngine.Collider, BoxCollider, MeshCollider and WheelCollider, with JointSpring
// and WheelFrictionCurve: the shapes that Physics.Raycast tests and the wheels that Physics.Step
// drives. Each collider caches its world pose and bounds and refreshes them when its transform
// chain or its shape changes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Collider : Component
    {
        bool isEnabled = true;
        public bool isTrigger;
        public bool enabled { get { return isEnabled; } set { isEnabled = value; } }

        // Every collider made so far, prefabs included; the queries skip what is not in the scene.
        internal static readonly List<Collider> all = new List<Collider>();
        static int lastId;
        [NonSerialized] internal int id;

        // The local pose of the transform and of each parent when the world data was worked out.
        struct Pose { public Transform t; public Vector3 p, s; public Quaternion r; }
        [NonSerialized] Pose self;
        [NonSerialized] Pose[] parents = new Pose[0];
        [NonSerialized] Vector3 pos, scale;
        [NonSerialized] Quaternion inverse;
        [NonSerialized] bool hasBox;
        [NonSerialized] internal Bounds world;

        internal override void OnAdded() { Register(); }
        internal override void OnCopied() { Register(); }
        internal override void OnRemoved() { all.Remove(this); }
        void Register() { id = ++lastId; all.Add(this); }

        internal bool Live
        {
            get { return isEnabled && Physics.InScene(this); }
        }

        // The Rigidbody on this object or the nearest parent that has one.
        internal Rigidbody attachedRigidbody
        {
            get
            {
                for (Transform t = transform; t != null; t = t.parent)
                {
                    Rigidbody r = t.gameObject.GetComponent<Rigidbody>();
                    if (r != null) return r;
                }
                return null;
            }
        }

        // The world axis-aligned box around the shape.
        public Bounds bounds { get { return Refresh() ? world : new Bounds(transform.position, Vector3.zero); } }

        // The shape's box in local space (noting what it was made from); false when there is nothing to hit.
        internal virtual bool LocalBox(out Vector3 center, out Vector3 extents)
        {
            center = extents = Vector3.zero;
            return false;
        }

        // Whether the shape differs from what the last LocalBox was made from.
        internal virtual bool ShapeChanged() { return false; }

        // Nearest hit of the local ray o + d t with 0 <= t <= max; t is also the world distance.
        internal virtual bool LocalHit(Vector3 o, Vector3 d, float max, out float t) { t = 0; return false; }

        // Brings the cached pose and world bounds up to date; false when the shape is empty.
        internal bool Refresh()
        {
            if (SamePose() && !ShapeChanged()) return hasBox;
            TakePose();
            hasBox = LocalBox(out Vector3 c, out Vector3 e);
            if (!hasBox) return false;
            Quaternion rot = Quaternion.Inverse(inverse);
            Vector3 ax = Abs(rot * new Vector3(scale.x * e.x, 0, 0)), ay = Abs(rot * new Vector3(0, scale.y * e.y, 0)),
                az = Abs(rot * new Vector3(0, 0, scale.z * e.z));
            world = new Bounds(pos + rot * Vector3.Scale(scale, c), (ax + ay + az) * 2f);
            return true;
        }

        bool SamePose()
        {
            if (!Same(self)) return false;
            Pose[] ps = parents;
            int i = 0;
            for (Transform t = self.t.parent; !(t is null); t = t.parent, i++)
                if (i >= ps.Length || !ReferenceEquals(ps[i].t, t) || !Same(ps[i])) return false;
            return i == ps.Length;
        }

        static bool Same(in Pose p)
        {
            Transform t = p.t;
            if (t is null) return false;
            Vector3 a = t.localPosition, s = t.localScale;
            Quaternion r = t.localRotation;
            return Same(a, p.p) && Same(s, p.s) && r.x == p.r.x && r.y == p.r.y && r.z == p.r.z && r.w == p.r.w;
        }

        static Pose PoseOf(Transform t) { return new Pose { t = t, p = t.localPosition, r = t.localRotation, s = t.localScale }; }

        void TakePose()
        {
            Transform own = transform;
            self = PoseOf(own);
            var list = new List<Pose>();
            for (Transform t = own.parent; !(t is null); t = t.parent) list.Add(PoseOf(t));
            parents = list.ToArray();
            pos = own.position; scale = own.lossyScale; inverse = Quaternion.Inverse(own.rotation);
        }

        internal static bool Same(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }

        // Distance to the nearest hit along a world ray (d of unit length), culled by the world bounds.
        internal bool Raycast(Vector3 o, Vector3 d, float max, out float t)
        {
            t = 0;
            if (!Refresh()) return false;
            Vector3 pad = new Vector3(1e-3f, 1e-3f, 1e-3f);
            if (!RayBox(o, d, world.min - pad, world.max + pad, max, out _)) return false;
            Vector3 lo = ToLocal(o);
            return LocalHit(lo, ToLocal(o + d) - lo, max, out t);
        }

        Vector3 ToLocal(Vector3 p)
        {
            Vector3 q = inverse * (p - pos);
            return new Vector3(scale.x == 0 ? 0 : q.x / scale.x, scale.y == 0 ? 0 : q.y / scale.y, scale.z == 0 ? 0 : q.z / scale.z);
        }

        // Where the ray o + d t (t <= max) enters the box lo..hi; enter is negative when o is inside.
        internal static bool RayBox(Vector3 o, Vector3 d, Vector3 lo, Vector3 hi, float max, out float enter)
        {
            float t0 = float.NegativeInfinity, t1 = max;
            bool hit = Slab(o.x, d.x, lo.x, hi.x, ref t0, ref t1) && Slab(o.y, d.y, lo.y, hi.y, ref t0, ref t1)
                && Slab(o.z, d.z, lo.z, hi.z, ref t0, ref t1) && t1 >= 0;
            enter = t0;
            return hit;
        }

        static bool Slab(float o, float d, float lo, float hi, ref float t0, ref float t1)
        {
            if (d == 0) return o >= lo && o <= hi;
            float a = (lo - o) / d, b = (hi - o) / d;
            if (a > b) { float s = a; a = b; b = s; }
            if (a > t0) t0 = a;
            if (b < t1) t1 = b;
            return t0 <= t1;
        }

        internal static Vector3 Abs(Vector3 v) { return new Vector3(Math.Abs(v.x), Math.Abs(v.y), Math.Abs(v.z)); }
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
        public Vector3 center;
        [NonSerialized] Vector3 usedSize, usedCenter;

        internal override bool LocalBox(out Vector3 c, out Vector3 e)
        {
            usedSize = size; usedCenter = center;
            c = center; e = Abs(size) * 0.5f;
            return true;
        }

        internal override bool ShapeChanged() { return !Same(size, usedSize) || !Same(center, usedCenter); }

        // A ray that starts inside the box does not hit it.
        internal override bool LocalHit(Vector3 o, Vector3 d, float max, out float t)
        {
            Vector3 e = Abs(size) * 0.5f;
            return RayBox(o, d, center - e, center + e, max, out t) && t >= 0;
        }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        const int Chunk = 32; // consecutive triangles under one culling box
        [NonSerialized] Mesh cachedMesh;
        [NonSerialized] Vector3[] verts;
        [NonSerialized] int[] tris;
        [NonSerialized] Vector3[] chunkLo, chunkHi;
        [NonSerialized] Vector3 meshLo, meshHi;
        [NonSerialized] bool hasTriangles;

        // As in Unity, a MeshCollider added beside a MeshFilter takes that filter's mesh.
        internal override void OnAdded()
        {
            base.OnAdded();
            MeshFilter f = GetComponent<MeshFilter>();
            if (sharedMesh == null && f != null) sharedMesh = f.sharedMesh;
        }

        // A new mesh, or new vertex or triangle arrays in it (a destroyed mesh counts as none).
        internal override bool ShapeChanged()
        {
            Mesh m = sharedMesh;
            if (m is null || m.destroyed) return !(cachedMesh is null);
            return !ReferenceEquals(m, cachedMesh) || !ReferenceEquals(m.vertices, verts) || !ReferenceEquals(m.triangles, tris);
        }

        void Prepare()
        {
            if (!ShapeChanged()) return;
            Mesh m = sharedMesh;
            if (m is null || m.destroyed) { cachedMesh = null; hasTriangles = false; return; }
            cachedMesh = m; verts = m.vertices; tris = m.triangles;
            int n = tris.Length / 3, chunks = (n + Chunk - 1) / Chunk;
            chunkLo = new Vector3[chunks]; chunkHi = new Vector3[chunks];
            hasTriangles = false;
            for (int k = 0; k < chunks; k++)
            {
                Vector3 lo = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue), hi = -lo;
                for (int i = k * Chunk * 3; i < Math.Min(n, (k + 1) * Chunk) * 3; i++)
                {
                    if ((uint)tris[i] >= (uint)verts.Length) continue;
                    Vector3 v = verts[tris[i]];
                    lo = new Vector3(Math.Min(lo.x, v.x), Math.Min(lo.y, v.y), Math.Min(lo.z, v.z));
                    hi = new Vector3(Math.Max(hi.x, v.x), Math.Max(hi.y, v.y), Math.Max(hi.z, v.z));
                }
                chunkLo[k] = lo; chunkHi[k] = hi;
                if (lo.x > hi.x) continue;
                meshLo = hasTriangles ? new Vector3(Math.Min(meshLo.x, lo.x), Math.Min(meshLo.y, lo.y), Math.Min(meshLo.z, lo.z)) : lo;
                meshHi = hasTriangles ? new Vector3(Math.Max(meshHi.x, hi.x), Math.Max(meshHi.y, hi.y), Math.Max(meshHi.z, hi.z)) : hi;
                hasTriangles = true;
            }
        }

        internal override bool LocalBox(out Vector3 c, out Vector3 e)
        {
            Prepare();
            c = (meshLo + meshHi) * 0.5f; e = (meshHi - meshLo) * 0.5f;
            return hasTriangles;
        }

        // Triangles are hit from either side.
        internal override bool LocalHit(Vector3 o, Vector3 d, float max, out float t)
        {
            t = max;
            bool found = false;
            Vector3 pad = new Vector3(1e-3f, 1e-3f, 1e-3f);
            int n = tris.Length / 3;
            for (int k = 0; k < chunkLo.Length; k++)
            {
                if (!RayBox(o, d, chunkLo[k] - pad, chunkHi[k] + pad, t, out _)) continue;
                for (int i = k * Chunk; i < Math.Min(n, (k + 1) * Chunk); i++)
                {
                    int ia = tris[3 * i], ib = tris[3 * i + 1], ic = tris[3 * i + 2];
                    if ((uint)ia >= (uint)verts.Length || (uint)ib >= (uint)verts.Length || (uint)ic >= (uint)verts.Length) continue;
                    Vector3 a = verts[ia], e1 = verts[ib] - a, e2 = verts[ic] - a, p = Vector3.Cross(d, e2);
                    float det = Vector3.Dot(e1, p);
                    if (det == 0) continue;
                    float inv = 1f / det;
                    Vector3 s = o - a, q = Vector3.Cross(s, e1);
                    float u = Vector3.Dot(s, p) * inv, w = Vector3.Dot(d, q) * inv, h = Vector3.Dot(e2, q) * inv;
                    if (u < 0 || w < 0 || u + w > 1 || h < 0 || h > t) continue;
                    t = h; found = true;
                }
            }
            return found;
        }
    }

    // Unity's wheel: a suspension ray along the body's down axis (see Physics.Step). Raycasts and
    // triggers do not see it.
    public class WheelCollider : Collider
    {
        public float radius = 0.5f, suspensionDistance = 0.3f, mass = 20f, wheelDampingRate = 0.25f;
        public float brakeTorque, motorTorque, steerAngle;
        public JointSpring suspensionSpring = new JointSpring { spring = 35000f, damper = 4500f, targetPosition = 0.5f };
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve
        { extremumSlip = 0.4f, extremumValue = 1f, asymptoteSlip = 0.8f, asymptoteValue = 0.5f, stiffness = 1f };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve
        { extremumSlip = 0.2f, extremumValue = 1f, asymptoteSlip = 0.5f, asymptoteValue = 0.75f, stiffness = 1f };

        internal static readonly List<WheelCollider> wheels = new List<WheelCollider>();
        // Set by each physics step: ground found within suspensionDistance + radius, and its distance.
        [NonSerialized] internal bool grounded;
        [NonSerialized] internal float hitDistance;

        internal override void OnAdded() { base.OnAdded(); wheels.Add(this); }
        internal override void OnCopied() { base.OnCopied(); wheels.Add(this); }
        internal override void OnRemoved() { base.OnRemoved(); wheels.Remove(this); }
    }

    public struct JointSpring
    {
        public float spring, damper, targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip, extremumValue, asymptoteSlip, asymptoteValue, stiffness;
    }
}
