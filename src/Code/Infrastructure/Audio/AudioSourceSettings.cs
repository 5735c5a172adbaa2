/*
 * Per-type AudioSource settings; AudioSourcePool loads all of them and keys them by sourceType.
 * The enum's numeric values index the pool's stacks.
 */
using Code.Infrastructure.Generators;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    [CreateAssetMenu(fileName = "AudioSourceSettings", menuName = "Configs/Audio/AudioSourceSettings")]
    [Config("Configs/Audio/AudioSourceSettings", true)]
    public class AudioSourceSettings : ScriptableObject
    {
        public float spatialBlend;
        public AudioSourceType sourceType;
    }

    public enum AudioSourceType
    {
        Full3D,
        NoBlend
    }
}
