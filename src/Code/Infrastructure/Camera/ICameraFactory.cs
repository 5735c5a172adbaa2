/*
 * Awaitably builds the camera state machine and returns the loaded camera data.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Camera
{
    public interface ICameraFactory
    {
        public UniTask<CameraStateMachineContext.CameraLoadedData> CreateCameraStateMachine();
    }
    
}
