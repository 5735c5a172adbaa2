/*
 * Builds a player by hand from a KinematicCharacterMotor, a CapsuleCollider and a
 * PlayerMovementController and steps the motor with a fixed 0.02 s delta. The character must fall
 * under gravity, land at y 0 and stand stable, then move diagonally at no more than its top speed
 * while turning to face its direction.
 */
using Code.Game.Gameplay.Player;
using KinematicCharacterController;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class PlayerMovementTests
    {
        [Fact]
        public void FallsWithGravityThenMovesOnTheGround()
        {
            var gameObject = new GameObject("Player");
            gameObject.transform.position = new Vector3(0, 3f, 0);
            var motor = gameObject.AddComponent<KinematicCharacterMotor>();
            motor.Capsule = gameObject.AddComponent<CapsuleCollider>();
            var controller = gameObject.AddComponent<PlayerMovementController>();
            controller.Motor = motor;
            controller.Gravity = new Vector3(0, -30, 0);
            controller.MaxStableMoveSpeed = 4;
            controller.StableMovementSharpness = 15;
            controller.OrientationMethod = OrientationMethod.TowardsMovement;
            controller.OrientationSharpness = 10;
            motor.CharacterController = controller;
            Time.deltaTime = 0.02f;

            motor.Simulate(Time.deltaTime);
            Assert.True(motor.BaseVelocity.y < 0);
            Assert.True(gameObject.transform.position.y < 3f);
            Assert.False(motor.GroundingStatus.IsStableOnGround);
            for (var frame = 1; frame < 10; frame++)
                motor.Simulate(Time.deltaTime);
            Assert.False(motor.GroundingStatus.IsStableOnGround);
            // Ten frames of -30 gravity at 0.02 s give -30 × 10 × 0.02 = -6, matched to three
            // decimals, so nothing else slows the fall yet.
            Assert.Equal(-30f * 10 * Time.deltaTime, motor.BaseVelocity.y, 3);
            for (var frame = 10; frame < 25; frame++)
                motor.Simulate(Time.deltaTime);
            // By frame 25 the character has landed exactly at y 0 and reports stable ground.
            Assert.Equal(0f, gameObject.transform.position.y);
            Assert.True(motor.GroundingStatus.IsStableOnGround);

            for (var frame = 0; frame < 50; frame++)
            {
                // Forward and right both at 1 with an identity camera rotation aim along (1, 0,
                // 1).
                var inputs = new PlayerCharacterInputs { MoveAxisRight = 1, MoveAxisForward = 1, CameraRotation = Quaternion.identity };
                controller.SetInputs(ref inputs);
                motor.Simulate(Time.deltaTime);
            }

            var position = gameObject.transform.position;
            Assert.True(position.x > 2 && position.z > 2);
            Assert.Equal(position.x, position.z, 3);
            // Speed settles near MaxStableMoveSpeed 4, not 4 × √2 ≈ 5.66, so diagonal input does
            // not exceed the top speed; at 4 m/s each axis gains about 2.83 per second, above the
            // checks of 2 on x and z.
            Assert.InRange(motor.BaseVelocity.magnitude, 3.9f, 4.001f);
            Assert.Equal(0f, position.y);
            // TowardsMovement orientation must turn the character to within 1.5 degrees of the
            // movement direction after 50 frames.
            Assert.InRange(Vector3.Angle(controller.CurrentRotation * Vector3.forward, new Vector3(1, 0, 1)), 0f, 1.5f);
        }
    }
}
