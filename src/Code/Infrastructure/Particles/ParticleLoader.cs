/*
 * Loads every ParticleInfo config once. For a partition, it then loads each listed particle prefab
 * and asks the pool manager to build a pool from its ParticleSystem, or it deletes those pools and
 * releases the prefab assets. LoadConfigs must run before the partition methods, which filter the
 * loaded configs by partition on each call.
 */
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    /// <summary>
    /// Loads the particle system prefabs of a partition and has a pool made for each.
    /// </summary>
    public class ParticleLoader : IParticleLoader, IParticleLoaderInitializer
    {
        [Inject] private IParticlePoolManagerForFabric _poolManager;
        private MultipleConfig<ParticleInfo> _particleInfos;

        public async UniTask LoadConfigs()
        {
            _particleInfos = new MultipleConfig<ParticleInfo>();
            await _particleInfos.LoadConfigs();
        }

        public async UniTask LoadParticleSystems(ParticlePartition partition)
        {
            foreach (var particleInfo in InfosOf(partition))
            {
                // Prefabs load one at a time, and each pool is made right after its prefab
                // arrives.
                var prefab = await particleInfo.particleSystem.LoadAssetAsync<GameObject>();
                _poolManager.CreatePoolOfParticles(particleInfo, prefab.GetComponent<ParticleSystem>());
            }
        }

        public void ReleaseParticles(ParticlePartition partition)
        {
            foreach (var particleInfo in InfosOf(partition))
            {
                // The pool is deleted, which destroys its instances, before the prefab asset is
                // released.
                _poolManager.DeletePoolOfParticles(partition, particleInfo.particleId);
                particleInfo.particleSystem.ReleaseAsset();
            }
        }

        public void Dispose()
        {
            _particleInfos?.Dispose();
        }

        private IEnumerable<ParticleInfo> InfosOf(ParticlePartition partition)
        {
            return _particleInfos.Configs.Where(info => info.particlePartition == partition);
        }
    }
}
