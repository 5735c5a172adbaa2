/*
 * Fills a two-level table of audio references, keyed by partition and then by id, from the configs
 * under one Addressables label, then loads or unloads every clip of one partition at a time.
 * LoadConfigs has to run before LoadAudioClips or UnloadAudioClips, because both index the table
 * by partition and throw KeyNotFoundException for a partition that no config named.
 */
using System.Collections.Generic;
using Code.Infrastructure.Configs;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Audio.Factory
{
    /// <summary>
    /// Builds the reference tables from every AudioInfoConfig under the label the locator gives.
    /// </summary>
    public class AudioFactory : IAudioFactory, IAudioFactoryInitializer
    {
        [Inject] private IConfigLocator _configLocator;

        public Dictionary<AudioPartition, Dictionary<int, AudioReference>> ReferenceDictionary { get; } = new();

        public async UniTask LoadConfigs()
        {
            var label = _configLocator.TryGetManyConfigAssetReferences<AudioInfoConfig>();
            var configs = await Addressables.LoadAssetsAsync<AudioInfoConfig>(label, null);
            foreach (var config in configs)
            {
                if (!ReferenceDictionary.TryGetValue(config.GroupPartition, out var references))
                {
                    references = new Dictionary<int, AudioReference>();
                    ReferenceDictionary[config.GroupPartition] = references;
                }

                // A later config with the same partition and id replaces the earlier one.
                references[config.id] = config.Reference;
            }
        }

        public async UniTask LoadAudioClips(AudioPartition groupPartition)
        {
            foreach (var reference in ReferenceDictionary[groupPartition].Values)
            {
                // Clips load one after another, each waiting for the previous one.
                await reference.Load();
            }
        }

        public void UnloadAudioClips(AudioPartition groupPartition)
        {
            foreach (var reference in ReferenceDictionary[groupPartition].Values)
            {
                reference.Unload();
            }
        }
    }
}
