/*
 * Config pointing at the AudioSource prefab, which AudioSourcePool loads once, instantiates for
 * new sources and releases on dispose.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Audio
{
    [Config("Configs/Audio/AudioSourcePrefab", false)]
    [CreateAssetMenu(fileName = "AudioSourcePrefab", menuName = "Configs/Audio/AudioSourcePrefab")]
    public class AudioSourcePrefab : ScriptableObject
    {
        public AssetReference sourcePrefab;
    }
}
