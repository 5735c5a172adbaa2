/*
 * Plays clips addressed by an AudioPartition plus int id within an AudioGroupType. One-shot and
 * repeating playback each come in two overloads, one placed at a world position and one under a
 * parent Transform, and both are fire-and-forget UniTaskVoid. CancelMusic and
 * ReleaseCancellationSource take the same partition and id pair. ApplyParameter and
 * ChangeGroupVolume are awaitable changes spread over a time span, with an optional callback and
 * cancellation source.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public interface IAudioService
    {
        /// <summary>
        /// Optional arguments default to Vector3.zero, the NoBlend source type, no supplied
        /// AudioSource and isLOD false; only this overload takes isLOD.
        /// </summary>
        public UniTaskVoid PlayOneShot(AudioPartition groupPartition, int id,
            AudioGroupType audioGroupType, Vector3 position = default, AudioSourceType sourceType = AudioSourceType.NoBlend,AudioSource audioSource = null,bool isLOD = false);

        public UniTaskVoid PlayOneShot(AudioPartition groupPartition, int id,
            AudioGroupType audioGroupType, Transform parent, AudioSourceType sourceType = AudioSourceType.NoBlend,AudioSource audioSource = null);
        
        /// <summary>
        /// Takes an optional CancellationTokenSource, which the one-shot overloads do not.
        /// </summary>
        public UniTaskVoid PlayRepeatedly(AudioPartition groupPartition, int id, AudioGroupType audioGroupType, Vector3 position = default, AudioSourceType sourceType = AudioSourceType.NoBlend,AudioSource audioSource = null,System.Threading.CancellationTokenSource cancellationTokenSource = null);

        public void CancelMusic(AudioPartition groupPartition, int id);

        public void ReleaseCancellationSource(AudioPartition groupPartition, int id);

        /// <summary>
        /// The mixer parameter is chosen by its string name, not by an enum.
        /// </summary>
        public UniTask ApplyParameter(string effectName, float value,float time,System.Action callback = null,System.Threading.CancellationTokenSource cts = null);
        public UniTask ChangeGroupVolume(AudioGroupType groupType, float value, float time, System.Action callback = null,System.Threading.CancellationTokenSource cts = null);

        public UniTaskVoid PlayRepeatedly(AudioPartition groupPartition, int id, AudioGroupType audioGroupType, Transform parent, AudioSourceType sourceType = AudioSourceType.NoBlend,AudioSource audioSource = null,System.Threading.CancellationTokenSource cancellationTokenSource = null);
        
        public void SetAudioListener(AudioListener listener);
    }
}
