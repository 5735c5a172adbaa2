/*
 * Keeps one pool per partition and id, holding a list of every instance it created and a stack of
 * the inactive ones. Creating a pool instantiates CountInPool copies of the prefab and deactivates
 * them. Getting pops an inactive system or instantiates another, then activates it, and releasing
 * deactivates it and pushes it back. Deleting removes the pool and destroys every instance it
 * made, active or not.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    /// <summary>
    /// One stack of inactive systems per partition and id; an empty pool makes a new instance.
    /// </summary>
    public class ParticlePoolManager : IParticlePoolManagerForFabric, IParticlePoolManagerForService
    {
        private readonly Dictionary<ParticlePartitionIDPair, ParticlePool> _pools = new();

        public void CreatePoolOfParticles(ParticleInfo particleInfoConfig, ParticleSystem particleSystemPrefab)
        {
            var pool = new ParticlePool(particleSystemPrefab);
            for (var i = 0; i < particleInfoConfig.CountInPool; i++)
            {
                // Create adds to Instances and Release pushes onto Inactive, so with a CountInPool
                // of 3 both hold 3 systems.
                pool.Release(pool.Create());
            }

            // Creating a pool for a key that already has one replaces it, and the old pool's
            // instances are then no longer tracked here.
            _pools[new ParticlePartitionIDPair(particleInfoConfig.particlePartition, particleInfoConfig.particleId)] =
                pool;
        }

        public void DeletePoolOfParticles(ParticlePartition partition, int id)
        {
            // An unknown pair is ignored.
            if (!_pools.Remove(new ParticlePartitionIDPair(partition, id), out var pool))
                return;
            foreach (var particleSystem in pool.Instances)
            {
                Object.Destroy(particleSystem.gameObject);
            }
        }

        public ParticleSystem GetParticleSystem(ParticlePartition partition, int id)
        {
            // Throws KeyNotFoundException when no pool exists for the pair.
            var pool = _pools[new ParticlePartitionIDPair(partition, id)];
            var particleSystem = pool.Inactive.Count > 0 ? pool.Inactive.Pop() : pool.Create();
            particleSystem.gameObject.SetActive(true);
            return particleSystem;
        }

        public void ReleaseParticleSystem(ParticlePartition partition, int id, ParticleSystem particleSystem)
        {
            _pools[new ParticlePartitionIDPair(partition, id)].Release(particleSystem);
        }

        private class ParticlePool
        {
            private readonly ParticleSystem _prefab;

            public ParticlePool(ParticleSystem prefab)
            {
                _prefab = prefab;
            }

            public List<ParticleSystem> Instances { get; } = new();
            public Stack<ParticleSystem> Inactive { get; } = new();

            public ParticleSystem Create()
            {
                var particleSystem = Object.Instantiate(_prefab);
                Instances.Add(particleSystem);
                return particleSystem;
            }

            public void Release(ParticleSystem particleSystem)
            {
                particleSystem.gameObject.SetActive(false);
                Inactive.Push(particleSystem);
            }
        }
    }
}
