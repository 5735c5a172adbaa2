/*
 * Finds where a config type is stored: an AssetReference for one asset, a string for many.
 */
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Configs
{
    public interface IConfigLocator
    {
        public AssetReference TryGetConfigAssetReference<T>();

        public string TryGetManyConfigAssetReferences<T>();
    }
}
