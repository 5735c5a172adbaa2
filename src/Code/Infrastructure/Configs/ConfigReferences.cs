/*
 * Asset recording where each config is stored. Configs whose Config attribute sets Multiple to
 * true, such as SceneInfo, ParticleInfo, UIPanelSettings and VolumeSettings, are held as strings.
 * That matches the string returned by TryGetManyConfigAssetReferences. Single configs such as
 * GameCamera, CanvasSettings and InputServiceConfig are AssetReferences.
 */
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Configs
{
    [CreateAssetMenu(fileName = "ConfigReferences", menuName = "Configs/ConfigReferences")]
    public class ConfigReferences : ScriptableObject
    {
        public string VolumeSettings;
        public string UIPanelSettings;
        public string SceneInfo;
        public AssetReference PlayerFactorySettings;
        public string ParticleInfo;
        public AssetReference InputServiceConfig;
        public AssetReference GameCamera;
        public AssetReference CanvasSettings;
        public string AudioSourceSettings;
        public AssetReference AudioSourcePrefab;
        public AssetReference AudioMixerSettings;
        public string AudioInfoConfig;
    }
}
