/*
 * Serializable snapshot of a character motor. It holds position and rotation, base velocity, and
 * the forced-ungrounding flag with its time. It also holds grounding status and an attached
 * rigidbody with its velocity.
 */
using System;
using UnityEngine;

namespace KinematicCharacterController
{
    [Serializable]
    public struct KinematicCharacterMotorState
    {
        public Vector3 Position;
        public Quaternion Rotation;
        public Vector3 BaseVelocity;
        public bool MustUnground;
        public float MustUngroundTime;
        public bool LastMovementIterationFoundAnyGround;
        public CharacterTransientGroundingReport GroundingStatus;
        public Rigidbody AttachedRigidbody;
        public Vector3 AttachedRigidbodyVelocity;
    }
}
