// Stand-in for UnityEngine.Rigidbody and ConfigurableJoint with their enums and SoftJointLimit:
// the data the scripts set and read. Physics.Step moves the bodies and keeps the joints.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public enum RigidbodyInterpolation { None = 0, Interpolate = 1 }
    public enum RigidbodyConstraints { None = 0 }
    public enum CollisionDetectionMode { Discrete = 0, ContinuousSpeculative = 3 }
    public enum ConfigurableJointMotion { Locked = 0, Limited = 1, Free = 2 }

    public class Rigidbody : Component
    {
        public float mass = 1f, drag, angularDrag = 0.05f, maxAngularVelocity = 7f;
        public Vector3 velocity, centerOfMass;
        public bool useGravity = true, isKinematic;
        public RigidbodyInterpolation interpolation;
        public RigidbodyConstraints constraints;
        public CollisionDetectionMode collisionDetectionMode;

        internal static readonly List<Rigidbody> all = new List<Rigidbody>();
        // Forces added since the last step; the turn rate (rad/s about up) given by the wheels; the
        // position at the start of the step.
        [NonSerialized] internal Vector3 force, stepStart;
        [NonSerialized] internal float yawRate;

        internal override void OnAdded() { all.Add(this); }
        internal override void OnCopied() { all.Add(this); }
        internal override void OnRemoved() { all.Remove(this); }

        public void AddForce(Vector3 force) { this.force += force; }

        // Bodies do not tip here, so the point of application adds no turn.
        public void AddForceAtPosition(Vector3 force, Vector3 position) { this.force += force; }

        // Bodies are kept upright and turned by their wheels only, so a torque changes nothing.
        public void AddTorque(Vector3 torque) { }
    }

    public class ConfigurableJoint : Component
    {
        public Rigidbody connectedBody;
        public Vector3 anchor, connectedAnchor;
        public bool autoConfigureConnectedAnchor = true;
        public ConfigurableJointMotion xMotion = ConfigurableJointMotion.Free, yMotion = ConfigurableJointMotion.Free,
            zMotion = ConfigurableJointMotion.Free, angularXMotion = ConfigurableJointMotion.Free,
            angularYMotion = ConfigurableJointMotion.Free, angularZMotion = ConfigurableJointMotion.Free;
        public SoftJointLimit lowAngularXLimit, highAngularXLimit, angularYLimit, angularZLimit;

        internal static readonly List<ConfigurableJoint> all = new List<ConfigurableJoint>();
        // The body connectedAnchor was worked out for when autoConfigureConnectedAnchor is on.
        [NonSerialized] internal Rigidbody configuredFor;

        internal override void OnAdded() { all.Add(this); }
        internal override void OnCopied() { all.Add(this); }
        internal override void OnRemoved() { all.Remove(this); }
    }

    public struct SoftJointLimit
    {
        public float limit;
    }
}
