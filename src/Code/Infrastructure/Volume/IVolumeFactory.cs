/*
 * Loads a post-processing Volume by VolumeId, optionally under a Transform, and releases a loaded
 * one.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Volume
{
    public interface IVolumeFactory
    {
        public UniTask<UnityEngine.Rendering.Volume> LoadVolume(VolumeId volumeId, Transform transform = null);

        public void ReleaseVolume(UnityEngine.Rendering.Volume volume);
    }
}
