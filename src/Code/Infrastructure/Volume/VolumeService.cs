using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Volume
{
    /// <summary>
    /// Both operations are empty: they complete at once and change nothing.
    /// </summary>
    public class VolumeService : IVolumeService
    {
        public async UniTask LoadVolume(VolumeId volumeId)
        {
        }

        public void RemoveVolume(VolumeId volumeId)
        {
        }
    }
}
