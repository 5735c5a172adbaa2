/*
 * Callbacks for a kinematic character. Rotation and velocity are passed by ref, so implementations
 * change them in place. Other hooks run before and after the character update and after grounding.
 * Further methods filter colliders and react to ground hits, movement hits and discrete
 * collisions. The hit callbacks take the HitStabilityReport by ref so they can change the reported
 * stability.
 */
using UnityEngine;

namespace KinematicCharacterController
{
    public interface ICharacterController
    {
        public void UpdateRotation(ref Quaternion currentRotation, float deltaTime);

        public void UpdateVelocity(ref Vector3 currentVelocity, float deltaTime);

        public void BeforeCharacterUpdate(float deltaTime);

        public void PostGroundingUpdate(float deltaTime);

        public void AfterCharacterUpdate(float deltaTime);

        public bool IsColliderValidForCollisions(Collider coll);

        public void OnGroundHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport);

        public void OnMovementHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport);

        /// <summary>
        /// Unlike the two hit callbacks above, this also receives the character's position and
        /// rotation at the moment of the hit.
        /// </summary>
        public void ProcessHitStabilityReport(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, Vector3 atCharacterPosition, Quaternion atCharacterRotation, ref HitStabilityReport hitStabilityReport);

        public void OnDiscreteCollisionDetected(Collider hitCollider);
    }
}
