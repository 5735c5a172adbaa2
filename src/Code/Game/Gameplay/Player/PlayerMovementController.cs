/*
 * Character movement for the kinematic character motor: SetInputs turns move axes and a camera
 * rotation into a rotation and a BaseVelocity on the motor, and the motor calls back
 * UpdateRotation for gravity alignment and UpdateVelocity for gravity. Ground and air use separate
 * velocity rules chosen by the motor's grounding status. SetInputs smooths with Time.deltaTime,
 * while the callbacks use the deltaTime the motor passes in.
 */
using System.Collections.Generic;
using Alchemy.Inspector;
using KinematicCharacterController;
using UnityEngine;
using UnityEngine.Serialization;

namespace Code.Game.Gameplay.Player
{
    /// <summary>
    /// SetInputs takes this by ref and, whenever it turns the character, writes the smoothed
    /// rotation back into CameraRotation.
    /// </summary>
    public struct PlayerCharacterInputs
    {
        public float MoveAxisForward;
        public float MoveAxisRight;
        public Quaternion CameraRotation;
    }

    public struct AICharacterInputs
    {
        public Vector3 MoveVector;
        public Quaternion Look;
    }

    /// <summary>
    /// TowardsCamera turns the character toward the camera rotation on every call; TowardsMovement
    /// turns it toward the move direction only while there is input.
    /// </summary>
    public enum OrientationMethod
    {
        TowardsCamera,
        TowardsMovement,
    }
    
    public enum BonusOrientationMethod
    {
        None,
        TowardsGravity,
        TowardsGroundSlopeAndGravity,
    }

    public class PlayerMovementController : MonoBehaviour, ICharacterController
    {
        public KinematicCharacterMotor Motor;

        [TabGroup("Stable Movement")] public float MaxStableMoveSpeed;
        [TabGroup("Stable Movement")] public float StableMovementSharpness;
        [TabGroup("Stable Movement")] public float OrientationSharpness;
        [TabGroup("Stable Movement")] public OrientationMethod OrientationMethod;
        
        [TabGroup("Air Movement")] public float MaxAirMoveSpeed;
        [TabGroup("Air Movement")] public float AirAccelerationSpeed;
        [TabGroup("Air Movement")] public float Drag;
        
        [TabGroup("Jumping")] public BonusOrientationMethod BonusOrientationMethod;
        [TabGroup("Jumping")] public float BonusOrientationSharpness;
        [TabGroup("Jumping")] public float BonusOrientationGravitySharpness;
        [TabGroup("Jumping")] public Vector3 Gravity;

        /// <summary>
        /// Colliders the motor skips in collision checks; the list must be assigned, since
        /// IsColliderValidForCollisions calls Contains on it.
        /// </summary>
        [TabGroup("Misc")] public List<Collider> IgnoredColliders;

        public Vector3 CurrentVelocity => Motor.BaseVelocity;
        public Quaternion CurrentRotation => Motor.TransientRotation;

        public void SetInputs(ref PlayerCharacterInputs inputs)
        {
            // Calculate inputs
            var forward = Vector3.Cross(Motor.CharacterUp, -(inputs.CameraRotation * Vector3.right));
            // Forward, from the line above, always lies in the plane normal to CharacterUp: with
            // up (0,1,0) and an unrotated camera, Cross(up, (-1,0,0)) is (0,0,1) and right becomes
            // (1,0,0), so camera pitch does not tilt movement.
            var right = Vector3.Cross(Motor.CharacterUp, forward);
            // Clamping keeps diagonal input from being faster: axes 1 and 1 give length √2, scaled
            // to 1, while an input of length 0.5 keeps its length.
            var moveVector = Vector3.ClampMagnitude(right * inputs.MoveAxisRight + forward * inputs.MoveAxisForward, 1);
            
            // Move and Look inputs
            switch (OrientationMethod)
            {
                // Slerp clamps its factor to 0..1; OrientationSharpness 10 with a 0.02 s frame
                // covers 20% of the remaining angle per call.
                case OrientationMethod.TowardsCamera:
                    // The smoothed rotation is written back into the inputs struct and applied to
                    // the motor.
                    inputs.CameraRotation = Quaternion.Slerp(CurrentRotation, inputs.CameraRotation,
                        OrientationSharpness * Time.deltaTime);
                    Motor.SetRotation(inputs.CameraRotation);
                    break;
                case OrientationMethod.TowardsMovement:
                    // The character turns only when there is input and its facing differs from the
                    // move direction by more than 1.5 degrees.
                    if (moveVector.sqrMagnitude > 0f &&
                        Vector3.Angle(CurrentRotation * Vector3.forward, moveVector) > 1.5f)
                    {
                        var directionRotation = Quaternion.LookRotation(moveVector, Motor.CharacterUp);
                        inputs.CameraRotation = Quaternion.Slerp(CurrentRotation, directionRotation,
                            OrientationSharpness * Time.deltaTime);
                        Motor.SetRotation(inputs.CameraRotation);
                    }
                    break;
            }

            // Apply inputs to character
            switch (BonusOrientationMethod)
            {
                // Now implemented on UpdateRotation
                case BonusOrientationMethod.TowardsGravity:
                    break;
                case BonusOrientationMethod.TowardsGroundSlopeAndGravity:
                    // Tilts the character toward the ground normal, pivoting on the centre of the
                    // capsule's bottom sphere, so the position is moved to keep that centre fixed.
                    if (Motor.GroundingStatus.IsStableOnGround)
                    {
                        Vector3 initialCharacterBottomHemiCenter =
                            Motor.TransientPosition + (Motor.CharacterUp * Motor.Capsule.radius);
                        // The blend factor scales with gravity strength: Gravity (0,-30,0) has
                        // sqrMagnitude 900, giving 0.3 × deltaTime × sharpness, for example 0.3 ×
                        // 0.02 × 10 = 0.06 per call.
                        Vector3 smoothedGroundNormal = Vector3.Slerp(Motor.CharacterUp, Motor.GroundingStatus.GroundNormal,
                            Gravity.sqrMagnitude / 3000 * Time.deltaTime * BonusOrientationGravitySharpness);
                        
                        Motor.SetTransientPosition(initialCharacterBottomHemiCenter -
                                                   (smoothedGroundNormal * Motor.Capsule.radius));
                        Motor.SetRotation(Quaternion.FromToRotation(Motor.CharacterUp, smoothedGroundNormal) *
                                          CurrentRotation);
                    }
                    break;
            }

            Vector3 targetMovementVelocity;
            if (Motor.GroundingStatus.IsStableOnGround)
            {
                Vector3 effectiveGroundNormal = Motor.GroundingStatus.GroundNormal;
                
                // Reorient velocity on slope
                Motor.BaseVelocity = Motor.GetDirectionTangentToSurface(CurrentVelocity, effectiveGroundNormal) *
                                     CurrentVelocity.magnitude;

                // Calculate target velocity
                Vector3 inputRight = Vector3.Cross(moveVector, Motor.CharacterUp);
                // Crossing the ground normal with inputRight puts the input direction into the
                // slope plane, rescaled to the input's length, so a half-pushed stick targets half
                // of MaxStableMoveSpeed; no input gives a zero target and the character slows to a
                // stop.
                Vector3 reorientedInput =
                    Vector3.Cross(effectiveGroundNormal, inputRight).normalized * moveVector.magnitude;
                // The Lerp factor below, 1 - e^(-sharpness × dt), is frame-rate independent:
                // sharpness 15 at 0.02 s closes about 0.26 of the gap per call.
                targetMovementVelocity = reorientedInput * MaxStableMoveSpeed;

                // Smooth movement Velocity
                Motor.BaseVelocity = Vector3.Lerp(CurrentVelocity, targetMovementVelocity,
                    1f - Mathf.Exp(-StableMovementSharpness * Time.deltaTime));
            }
            else
            {
                // Calculate target velocity
                Vector3 movementForce = moveVector * AirAccelerationSpeed;
                targetMovementVelocity = moveVector * MaxAirMoveSpeed;

                if (Motor.BaseVelocity.magnitude > 0f)
                {
                    // Add move input
                    movementForce += CurrentVelocity * -Drag;
                    // Drag grows with velocity, so speed settles where acceleration and drag
                    // balance; CurrentVelocity reads the motor live and already includes this
                    // change.
                    Motor.BaseVelocity += movementForce * Time.deltaTime;

                    // Remove vertical component of velocity for projection
                    Vector3 verticalVelocity = Vector3.Project(CurrentVelocity, Motor.CharacterUp);
                    // Only the horizontal part is redirected and clamped: with no input its cap is
                    // sqrt(Drag × AirAccelerationSpeed), so Drag 0.1 and acceleration 15 give
                    // about 1.22, otherwise MaxAirMoveSpeed; the vertical part is added back
                    // unchanged.
                    Vector3 horizontalVelocity = CurrentVelocity - verticalVelocity;

                    // Prevent air-climbing steep slopes
                    if (Motor.GroundingStatus.FoundAnyGround)
                    {
                        // The small upward bias keeps a zero horizontal velocity from counting as
                        // moving into the slope; when motion does head into the ground normal, its
                        // part along the slope's horizontal normal is removed, so the character
                        // slides instead of climbing.
                        if (Vector3.Dot(horizontalVelocity + (Motor.CharacterUp * 0.001f),
                                Motor.GroundingStatus.GroundNormal) < 0f)
                        {
                            // Velocity points towards the slope
                            Vector3 perpendicularObstructionNormal =
                                Vector3.Cross(Vector3.Cross(Motor.CharacterUp, Motor.GroundingStatus.GroundNormal),
                                        Motor.CharacterUp)
                                    .normalized;
                            // Redirect horizontal velocity as planar vector
                            horizontalVelocity =
                                Vector3.ProjectOnPlane(horizontalVelocity, perpendicularObstructionNormal);
                        }
                    }

                    // Clamp horizontal velocity to maximum speed
                    if (moveVector.magnitude == 0f)
                        horizontalVelocity =
                            Vector3.ClampMagnitude(horizontalVelocity, Mathf.Sqrt(Drag * AirAccelerationSpeed));
                    else
                        horizontalVelocity = Vector3.ClampMagnitude(horizontalVelocity, MaxAirMoveSpeed);

                    // Merge velocity vectors
                    Motor.BaseVelocity = horizontalVelocity + verticalVelocity;
                }
                else
                {
                    // From rest there is no drag or clamping: input length 1 with
                    // AirAccelerationSpeed 15 at 0.02 s adds 0.3.
                    Motor.BaseVelocity += moveVector * AirAccelerationSpeed * Time.deltaTime;
                }
            }
        }
        
        public void SetInputs(ref AICharacterInputs inputs)
        {
        }

        public void BeforeCharacterUpdate(float deltaTime)
        {
        }

        public void UpdateRotation(ref Quaternion currentRotation, float deltaTime)
        {
            switch (BonusOrientationMethod)
            {
                case BonusOrientationMethod.None:
                    break;
                case BonusOrientationMethod.TowardsGravity:
                    // TowardsGravity tilts up toward -Gravity with the same gravity-scaled factor
                    // as the slope mode; a zero Gravity has no direction, so nothing changes.
                    if (Gravity.sqrMagnitude > 0f)
                    {
                        Vector3 smoothedGravityDir = Vector3.Slerp(Motor.CharacterUp, -Gravity.normalized,
                            Gravity.sqrMagnitude / 3000 * deltaTime * BonusOrientationGravitySharpness);
                        currentRotation = Quaternion.FromToRotation(Motor.CharacterUp, smoothedGravityDir) *
                                          currentRotation;
                    }
                    break;
            }
        }

        public void UpdateVelocity(ref Vector3 currentVelocity, float deltaTime)
        {
            // Gravity accumulates only while airborne; on stable ground the velocity comes from
            // SetInputs alone.
            if (Motor.GroundingStatus.IsStableOnGround)
                return;

            currentVelocity += Gravity * deltaTime;
        }

        public void AfterCharacterUpdate(float deltaTime)
        {
        }

        public void PostGroundingUpdate(float deltaTime)
        {
        }

        public bool IsColliderValidForCollisions(Collider coll)
        {
            return !IgnoredColliders.Contains(coll);
        }

        public void OnGroundHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport)
        {
        }

        public void OnMovementHit(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, ref HitStabilityReport hitStabilityReport)
        {
        }

        public void AddVelocity(Vector3 velocity)
        {
            // -1 stands for no ground collider; with only a default branch, the velocity is added
            // whatever the layer.
            switch (Motor.GroundingStatus.GroundCollider ? Motor.GroundingStatus.GroundCollider.gameObject.layer : -1)
            {
                default:
                    Motor.BaseVelocity += velocity;
                    break;
            }
        }

        public void ProcessHitStabilityReport(Collider hitCollider, Vector3 hitNormal, Vector3 hitPoint, Vector3 atCharacterPosition, Quaternion atCharacterRotation, ref HitStabilityReport hitStabilityReport)
        {
        }

        protected void OnLanded()
        {
        }

        protected void OnLeaveStableGround()
        {
        }

        public void OnDiscreteCollisionDetected(Collider hitCollider)
        {
        }
    }
}
