/*
 * Multiple config with one asset per scene, linking a scene asset reference to its SceneId.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.SceneLoader
{
    [CreateAssetMenu(fileName = "SceneInfo", menuName = "Configs/SceneConfig")]
    [Config("Configs/SceneConfig",true)]
    public class SceneInfo : ScriptableObject
    {
        public AssetReference SceneAsset;
        
        public SceneId SceneId;
    }
}
