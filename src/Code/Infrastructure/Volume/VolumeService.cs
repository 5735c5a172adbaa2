using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;

namespace Code.Infrastructure.Volume
{
    /// <summary>
    /// Keeps the volume of each loaded VolumeId; the factory creates and releases them.
    /// </summary>
    public class VolumeService : IVolumeService
    {
        private readonly Dictionary<VolumeId, UnityEngine.Rendering.Volume> _volumes = new();

        [Inject] private IVolumeFactory _volumeFactory;

        public async UniTask LoadVolume(VolumeId volumeId)
        {
            _volumes[volumeId] = await _volumeFactory.LoadVolume(volumeId);
        }

        public void RemoveVolume(VolumeId volumeId)
        {
            if (_volumes.Remove(volumeId, out var volume))
                _volumeFactory.ReleaseVolume(volume);
        }
    }
}
