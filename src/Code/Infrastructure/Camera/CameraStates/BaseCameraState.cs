using Code.Infrastructure.StateMachine;

namespace Code.Infrastructure.Camera.CameraStates
{
    /// <summary>
    /// Camera state driven each frame by CameraStateMachine.Update and LateUpdate.
    /// </summary>
    public abstract class BaseCameraState : BaseState<CameraMode, CameraStateMachineContext>
    {
        public abstract void Update();

        public abstract void LateUpdate();
    }
}
