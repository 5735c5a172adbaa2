/*
 * Holds the main mixer; AudioHelper loads this asset by the key "Configs/Audio/AudioMixer" and
 * returns its mixerAsset.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    [Config("Configs/Audio/AudioMixer", false)]
    [CreateAssetMenu(fileName = "AudioMixerSettings", menuName = "Configs/Audio/AudioMixer")]
    public class AudioMixerSettings : ScriptableObject
    {
        public AudioMixer mixerAsset;
    }
}
