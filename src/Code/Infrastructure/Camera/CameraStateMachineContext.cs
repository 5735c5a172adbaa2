/*
 * Data shared by all camera states: the loaded camera and an input service filled by Reflex
 * injection.
 */
using Reflex.Attributes;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    public class CameraStateMachineContext
    {
        public CameraLoadedData cameraLoadedData;
        [Inject] public Input.IInputService InputService;
        public class CameraLoadedData
        {
            public UnityEngine.Camera Camera;
        }
    }
}
