/*
 * Adds a volume by VolumeId through an awaitable load, and removes it.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Volume
{
    public interface IVolumeService
    {
        public UniTask LoadVolume(VolumeId volumeId);

        public void RemoveVolume(VolumeId volumeId);
    }
}
