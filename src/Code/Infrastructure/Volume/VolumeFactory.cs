/*
 * Creates rendering volumes from VolumeSettings configs loaded together by their type name.
 * LoadConfigs must finish before LoadVolume, which finds the settings by id, instantiates their
 * prefab under the given transform and applies the profile; ReleaseVolume destroys the volume's
 * GameObject through the same factory.
 */
using System;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;
using UnityEngine.Rendering;

namespace Code.Infrastructure.Volume
{
    public partial class VolumeFactory : IDisposable, IVolumeFactory, IVolumeFactoryInitializer
    {
        public async UniTask LoadConfigs()
        {
            _multipleConfig = new MultipleConfig<VolumeSettings>();
            await _multipleConfig.LoadConfigs();
        }

        public async UniTask<UnityEngine.Rendering.Volume> LoadVolume(VolumeId volumeId, Transform transform = null)
        {
            // Assumes a VolumeSettings with this id was loaded; the result is used without a check.
            var setup = _multipleConfig.Configs.FindConfigById(volumeId);
            var volume = await _gameObjectsFactory.CreateGameObject(setup.prefab, transform);
            volume.ApplyProfile(setup);
            return volume;
        }

        public void ReleaseVolume(UnityEngine.Rendering.Volume volume)
        {
            _gameObjectsFactory.Destroy(volume.gameObject);
        }

        public void Dispose()
        {
            // The null check makes disposing before LoadConfigs do nothing.
            _multipleConfig?.Dispose();
        }
    }
}
