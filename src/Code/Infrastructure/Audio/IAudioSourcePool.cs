/*
 * Hands out AudioSource instances by source type and takes them back.
 */
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public interface IAudioSourcePool
    {
        public AudioSource GetSource(AudioSourceType sourceType);

        public void ReleaseSource(AudioSource source);
    }
}
