/*
 * Camera state for CameraMode.OpenMovement that stores a target Transform handed in through
 * SetTarget. Entering and exiting complete at once, and Update and LateUpdate have empty bodies,
 * so the state currently drives nothing per frame.
 */
using Code.Infrastructure.Camera;
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Game.Gameplay.Player
{
    [State(typeof(CameraMode), typeof(CameraStateMachineContext),ManualInherit = true)]
    public class OpenMovementCameraState : BaseCameraState
    {
        public void SetTarget(Transform target) => _target = target;

        private Transform _target;

        public override CameraMode MyState => CameraMode.OpenMovement;

        public override UniTask EnterState()
        {
            return UniTask.CompletedTask;
        }

        public override UniTask ExitState()
        {
            return UniTask.CompletedTask;
        }

        public override void Update()
        {
        }

        public override void LateUpdate()
        {
        }
    }
}
