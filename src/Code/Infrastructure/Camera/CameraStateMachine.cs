using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Code.Infrastructure.Input;
using Code.Infrastructure.StateMachine;

namespace Code.Infrastructure.Camera
{
    [StateMachine(typeof(CameraStateMachineContext), typeof(CameraMode))]
    public class CameraStateMachine : AbstractStateMachine<CameraMode,CameraStateMachineContext>
    {
        /// <summary>
        /// StateMachineContext.cameraLoadedData must be assigned before this is read.
        /// </summary>
        public UnityEngine.Camera Camera => StateMachineContext.cameraLoadedData.Camera;

        /// <summary>
        /// Forwards the frame to the current state, so a state must be current before this is
        /// called.
        /// </summary>
        public void Update()
        {
            _currentState.Update();
        }
        
        public void LateUpdate()
        {
            _currentState.LateUpdate();
        }
    }
}
