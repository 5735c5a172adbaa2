// Stand-in for Kinematic Character Controller's motor: the state its controller reads and writes,
// and one Simulate step a frame on a flat floor at height 0. No other collision is simulated.
using UnityEngine;

namespace KinematicCharacterController
{
    public struct HitStabilityReport
    {
    }

    public class KinematicCharacterMotor : MonoBehaviour
    {
        public CapsuleCollider Capsule;
        public ICharacterController CharacterController;
        public Vector3 BaseVelocity;
        public CharacterGroundingReport GroundingStatus;

        public Vector3 TransientPosition => transform.position;
        public Quaternion TransientRotation => transform.rotation;
        public Vector3 CharacterUp => transform.rotation * Vector3.up;

        public void SetTransientPosition(Vector3 position) => transform.position = position;

        public void SetRotation(Quaternion rotation) => transform.rotation = rotation;

        public Vector3 GetDirectionTangentToSurface(Vector3 direction, Vector3 surfaceNormal) =>
            Vector3.Cross(surfaceNormal, Vector3.Cross(direction, CharacterUp)).normalized;

        /// <summary>
        /// Asks the controller for rotation and velocity, moves by velocity times deltaTime and stops
        /// on the floor, where the ground is stable with an up normal.
        /// </summary>
        public void Simulate(float deltaTime)
        {
            CharacterController.BeforeCharacterUpdate(deltaTime);
            var rotation = TransientRotation;
            CharacterController.UpdateRotation(ref rotation, deltaTime);
            SetRotation(rotation);
            CharacterController.UpdateVelocity(ref BaseVelocity, deltaTime);

            var position = TransientPosition + BaseVelocity * deltaTime;
            var grounded = position.y <= 0f;
            if (grounded)
            {
                position.y = 0f;
                BaseVelocity = Vector3.ProjectOnPlane(BaseVelocity, Vector3.up);
            }

            SetTransientPosition(position);
            GroundingStatus = new CharacterGroundingReport
            {
                FoundAnyGround = grounded,
                IsStableOnGround = grounded,
                GroundNormal = grounded ? Vector3.up : Vector3.zero,
            };
            CharacterController.PostGroundingUpdate(deltaTime);
            CharacterController.AfterCharacterUpdate(deltaTime);
        }
    }
}
