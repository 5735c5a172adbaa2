/*
 * Hit against a rigidbody: point, effective normal, velocity, and whether stable.
 */
using UnityEngine;

namespace KinematicCharacterController
{
    public struct RigidbodyProjectionHit
    {
        public Rigidbody Rigidbody;
        public Vector3 HitPoint;
        public Vector3 EffectiveHitNormal;
        public Vector3 HitVelocity;
        public bool StableOnHit;
    }
}
