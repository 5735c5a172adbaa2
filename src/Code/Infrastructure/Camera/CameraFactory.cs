/*
 * Loads the GameCamera settings, builds a tagged camera from them, hands it to the camera state
 * machine and awaits the switch to OpenMovement before returning the same data object. The loaded
 * config is kept in a field so that Dispose can release it later. Dispose before any creation does
 * nothing because of the null check.
 */
using System;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    /// <summary>
    /// Creates the main camera from the GameCamera config and starts the camera state machine in
    /// OpenMovement.
    /// </summary>
    public class CameraFactory : ICameraFactory, IDisposable
    {
        private const string MainCameraTag = "MainCamera";

        [Inject] private CameraStateMachine _cameraStateMachine;
        private SingleConfig<GameCamera> _gameCamera;

        public async UniTask<CameraStateMachineContext.CameraLoadedData> CreateCameraStateMachine()
        {
            _gameCamera = new SingleConfig<GameCamera>();
            var settings = await _gameCamera.LoadConfig();

            // The MainCamera tag is what Unity's Camera.main looks up.
            var camera = new GameObject(MainCameraTag) { tag = MainCameraTag }.AddComponent<UnityEngine.Camera>();
            camera.orthographic = settings.Orthographic;
            camera.orthographicSize = settings.OthographicSize;
            camera.fieldOfView = settings.FieldOfView;
            camera.nearClipPlane = settings.NearClip;
            camera.farClipPlane = settings.FarClip;
            camera.clearFlags = settings.ClearFlags;

            var cameraLoadedData = new CameraStateMachineContext.CameraLoadedData { Camera = camera };
            // The data is set before SwitchState, so it is already in place when OpenMovement is
            // entered.
            _cameraStateMachine.SetCameraLoadedData(cameraLoadedData);
            await _cameraStateMachine.SwitchState(CameraMode.OpenMovement);
            return cameraLoadedData;
        }

        public void Dispose()
        {
            _gameCamera?.Dispose();
        }
    }
}
