/*
 * State machine over CameraMode whose shared context is CameraStateMachineContext.
 * SetCameraLoadedData stores the created camera data in that context, and the Camera property
 * reads through it. Update and LateUpdate forward to the current state, so the owner must call
 * them every frame for states to run.
 */
using Code.Infrastructure.Camera.CameraStates;
using Code.Infrastructure.Generators;
using Code.Infrastructure.Input;
using Code.Infrastructure.StateMachine;

namespace Code.Infrastructure.Camera
{
    [Generators.StateMachine(typeof(CameraStateMachineContext), typeof(CameraMode))]
    public class CameraStateMachine : AbstractStateMachine<CameraMode,CameraStateMachineContext>
    {
        /// <summary>
        /// Dereferences cameraLoadedData, so it fails if that field has not been assigned yet.
        /// </summary>
        public UnityEngine.Camera Camera => StateMachineContext.cameraLoadedData.Camera;

        /// <summary>
        /// The cast requires every state in this machine to derive from BaseCameraState.
        /// </summary>
        private BaseCameraState _currentState => (BaseCameraState)CurrentBaseState;

        public BaseCameraState GetState(CameraMode cameraMode) => (BaseCameraState)States[cameraMode];

        public void SetCameraLoadedData(CameraStateMachineContext.CameraLoadedData cameraLoadedData)
        {
            StateMachineContext.cameraLoadedData = cameraLoadedData;
        }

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
