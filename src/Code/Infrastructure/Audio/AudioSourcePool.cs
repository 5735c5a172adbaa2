/*
 * Pools AudioSources by AudioSourceType: LoadConfigs loads one prefab and the settings assets, and
 * GetSource reuses or instantiates a source and applies its type's spatial blend. ReleaseSource
 * stops the source, deactivates it and pushes it onto the stack of the type it was handed out as.
 * Dispose releases the Addressables assets.
 */
using System;
using System.Collections.Generic;
using Code.Infrastructure.AssetManagement;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;
using UnityEngine.AddressableAssets;
using Object = UnityEngine.Object;

namespace Code.Infrastructure.Audio
{
    public class AudioSourcePool : IAudioSourcePool, IAudioSourcePoolInitializer, IDisposable
    {
        private const string SourcePrefabConfigKey = "Configs/Audio/AudioSourcePrefab";
        private const string SourceSettingsConfigKey = "Configs/Audio/AudioSourceSettings";

        /// <summary>
        /// Indexed by (int)AudioSourceType, so the two stacks match Full3D (0) and NoBlend (1);
        /// each enum value needs its own stack.
        /// </summary>
        private readonly Stack<AudioSource>[] pools =
        {
            new Stack<AudioSource>(),
            new Stack<AudioSource>(),
        };
        private readonly Dictionary<AudioSourceType, AudioSourceSettings> settingsByType = new();
        private readonly Dictionary<AudioSource, AudioSourceType> sourceTypes = new();
        private AudioSourcePrefab prefabConfig;
        private IList<AudioSourceSettings> settings;
        private AudioSource prefab;

        public async UniTask LoadConfigs()
        {
            prefabConfig =
                await Addressables.LoadAssetAsync<AudioSourcePrefab>(SourcePrefabConfigKey);
            var prefabObject = await prefabConfig.sourcePrefab.LoadAssetAsync<GameObject>();
            prefab = prefabObject.GetComponent<AudioSource>();

            settings = await Addressables.LoadAssetsAsync<AudioSourceSettings>(SourceSettingsConfigKey, null);
            // When two settings assets share a type, the later one wins; a type with no settings
            // leaves spatialBlend untouched.
            foreach (var setting in settings)
                settingsByType[setting.sourceType] = setting;
        }

        public AudioSource GetSource(AudioSourceType sourceType)
        {
            var pool = pools[(int)sourceType];
            var source = pool.Count > 0
                ? pool.Pop()
                : Object.Instantiate(prefab);
            if (settingsByType.TryGetValue(sourceType, out var setting))
                source.spatialBlend = setting.spatialBlend;
            // Recording the type lets ReleaseSource find the right stack; releasing a source not
            // handed out here throws on the missing key.
            sourceTypes[source] = sourceType;
            source.gameObject.SetActive(true);
            return source;
        }

        public void ReleaseSource(AudioSource source)
        {
            var pool = pools[(int)sourceTypes[source]];
            pool.Push(source);
            source.Stop();
            source.gameObject.SetActive(false);
        }

        public void Dispose()
        {
            if (settings != null) Addressables.Release(settings);
            if (prefabConfig)
            {
                prefabConfig.sourcePrefab.ReleaseAsset();
                Addressables.Release(prefabConfig);
            }
        }
    }
}
