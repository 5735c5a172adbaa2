/*
 * Camera state for CameraMode.LocationTransition. TestingState fetches it through
 * CameraStateMachine.GetState. It stores a target Transform given through SetTarget, enters at
 * once, writes a log line on exit, and has empty per-frame hooks.
 */
using Code.Infrastructure.Camera;
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Code.Infrastructure.Input;
using Code.Infrastructure.StateMachine;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;
using UnityEngine.InputSystem;

namespace Code.OfficeGame.Player
{
    [State(typeof(CameraMode), typeof(CameraStateMachineContext),ManualInherit = true)]
    public class LocationTransitionState : BaseCameraState
    {
        public void SetTarget(Transform target) => _target = target;

        private Transform _target;
        
        public override CameraMode MyState => CameraMode.LocationTransition;

        public override UniTask EnterState()
        {
            return UniTask.CompletedTask;
        }
        
        /// <summary>
        /// Being async with no await, the method logs synchronously and returns an already
        /// completed task.
        /// </summary>
        public override async UniTask ExitState()
        {
            Debug.Log("EnterCamera Location Transition");
        }
        
        public override void Update()
        {
             
        }

        public override void LateUpdate()
        {
        }
    }
}
