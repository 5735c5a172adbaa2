/*
 * ScriptableObject holding camera settings, found through the Config attribute path. It covers
 * projection, clip planes, post-processing, shadows and clear flags.
 */
using Alchemy.Inspector;
using Code.Infrastructure.Generators;
using UnityEngine;

namespace Code.Infrastructure.Camera
{
    [CreateAssetMenu(fileName = "GameCamera", menuName = "Configs/Camera/CameraConfig")]
    [Config("Configs/Camera/CameraConfig")]
    public class GameCamera : ScriptableObject
    {
        public bool Orthographic;
        /// <summary>
        /// Alchemy shows this only when Orthographic is ticked and shows FieldOfView only when it
        /// is not, so one of the two is edited.
        /// </summary>
        [ShowIf("Orthographic")] public float OthographicSize;
        [HideIf("Orthographic")] public float FieldOfView;
        public float NearClip;
        public float FarClip;
        public bool PostProcessing;
        public bool RenderShadows;
        public CameraClearFlags ClearFlags;
        
    }
}
