/*
 * Loads the ConfigReferences asset synchronously when the locator is constructed. It finds a
 * config's entry by reflection, as the public field whose name equals the config type's simple
 * name. A missing field gives null, and so does a field of the other kind, since each getter casts
 * with as.
 */
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Configs
{
    /// <summary>
    /// Reads the ConfigReferences field named after the config type.
    /// </summary>
    public class ConfigLocator : IConfigLocator
    {
        private const string ConfigReferencesKey = "Configs/ConfigReferences";

        private readonly ConfigReferences _configReferences =
            Addressables.LoadAssetAsync<ConfigReferences>(ConfigReferencesKey).WaitForCompletion();

        public AssetReference TryGetConfigAssetReference<T>()
        {
            return GetReference<T>() as AssetReference;
        }

        public string TryGetManyConfigAssetReferences<T>()
        {
            return GetReference<T>() as string;
        }

        private object GetReference<T>()
        {
            return typeof(ConfigReferences).GetField(typeof(T).Name)?.GetValue(_configReferences);
        }
    }
}
