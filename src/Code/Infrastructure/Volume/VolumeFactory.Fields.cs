/*
 * Holds the volume factory's injected prefab factory and its volume settings configs, plus
 * extension methods that look up settings by VolumeId and apply settings to a created volume.
 */
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.AssetManagement;
using Code.Infrastructure.Utils;
using Reflex.Attributes;
using UnityEngine;

namespace Code.Infrastructure.Volume
{
    public partial class VolumeFactory
    {
        [Inject] private IGameObjectFactory<UnityEngine.Rendering.Volume> _gameObjectsFactory;
        private MultipleConfig<VolumeSettings> _multipleConfig;
    }

    public static class VolumeSettingsExtensions
    {
        public static VolumeSettings FindConfigById(this IList<VolumeSettings> configs, VolumeId volumeId)
        {
            // Gives the default value, null for a class, when no settings carry the id.
            return configs.FirstOrDefault(config => config.id == volumeId);
        }

        /// <summary>
        /// doNotDestroyOnLoad keeps the volume across scene loads.
        /// </summary>
        public static void ApplyProfile(this UnityEngine.Rendering.Volume volume, VolumeSettings settings)
        {
            if (settings.doNotDestroyOnLoad)
                Object.DontDestroyOnLoad(volume.gameObject);
        }
    }
}
