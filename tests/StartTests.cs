/*
 * Starts the app as the host does and checks the state it enters: the camera state machine in
 * OpenMovement with the main camera targeting the spawned player, and a player that lands and then
 * walks along the camera's forward direction.
 */
using System.Reflection;
using System.Threading.Tasks;
using Code.Game.Gameplay.Player;
using Code.Infrastructure.Camera;
using Tests.Helpers;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class StartTests
    {
        [Fact]
        public async Task PapaInstallerEntersTheTestingLevel()
        {
            var container = App.Start();
            var cameraStateMachine = container.Resolve<CameraStateMachine>();
            var openMovement = (OpenMovementCameraState)cameraStateMachine.GetState(CameraMode.OpenMovement);
            var target = typeof(OpenMovementCameraState).GetField("_target", BindingFlags.Instance | BindingFlags.NonPublic);
            // Startup finishes asynchronously; the test waits until the OpenMovement state's
            // private _target field, read by reflection, has been set.
            await App.Until(() => target.GetValue(openMovement) != null);

            Assert.Equal(CameraMode.OpenMovement, cameraStateMachine.CurrentState);
            var camera = cameraStateMachine.Camera;
            Assert.Same(camera, UnityEngine.Camera.main);
            // These settings are the values a new Unity Camera starts with.
            Assert.False(camera.orthographic);
            Assert.Equal(60, camera.fieldOfView);
            Assert.Equal(0.3f, camera.nearClipPlane);
            Assert.Equal(1000, camera.farClipPlane);
            Assert.Equal(CameraClearFlags.Skybox, camera.clearFlags);
            var player = Object.FindObjectOfType<PlayerMovementController>();
            Assert.Same(player.transform, target.GetValue(openMovement));
        }

        [Fact]
        public async Task ThePlayerWalksAlongTheCameraForward()
        {
            var container = App.Start();
            // A component converts to false while null or destroyed, so this waits for a player to
            // exist.
            await App.Until(() => Object.FindObjectOfType<PlayerMovementController>());
            var player = Object.FindObjectOfType<PlayerMovementController>();
            var camera = container.Resolve<CameraStateMachine>().Camera;
            Time.deltaTime = 0.02f;
            // 100 frames, 2 s at 0.02 s, let the player fall and settle at y 0 before moving.
            for (var frame = 0; frame < 100; frame++)
                player.Motor.Simulate(Time.deltaTime);
            Assert.Equal(0f, player.transform.position.y);

            for (var frame = 0; frame < 50; frame++)
            {
                // Forward input is taken relative to the camera's rotation; after 50 frames the
                // player must be 3 to 5 units along z with no drift in x or y.
                var inputs = new PlayerCharacterInputs
                    { MoveAxisForward = 1, CameraRotation = camera.transform.rotation };
                player.SetInputs(ref inputs);
                player.Motor.Simulate(Time.deltaTime);
            }

            var position = player.transform.position;
            Assert.InRange(position.z, 3f, 5f);
            Assert.Equal(0f, position.x, 3);
            Assert.Equal(0f, position.y);
        }
    }
}
