/*
 * Camera state for CameraMode.None. Its per-frame hooks do nothing, and entering and exiting are
 * left to BaseCameraState.
 */
using Code.Infrastructure.Generators;
using Code.Infrastructure.Input;
using Code.Infrastructure.StateMachine;

namespace Code.Infrastructure.Camera.CameraStates
{
    [State(typeof(CameraMode), typeof(CameraStateMachineContext),ManualInherit = true)]
    public class NoneCameraState : BaseCameraState
    {
        public override CameraMode MyState => CameraMode.None;

        public override void Update()
        {
           
        }

        public override void LateUpdate()
        {
          
        }
    }
}
