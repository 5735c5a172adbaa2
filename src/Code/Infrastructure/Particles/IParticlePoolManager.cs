/*
 * Particle pool access is split in two interfaces. The factory side creates a pool from a
 * ParticleInfo and a prefab, and deletes it by partition and id. The service side borrows and
 * returns particle systems using the same partition and id pair.
 */
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public interface IParticlePoolManagerForFabric
    {
        public void CreatePoolOfParticles(ParticleInfo particleInfoConfig, ParticleSystem particleSystemPrefab);

        public void DeletePoolOfParticles(ParticlePartition partition, int id);
    }

    public interface IParticlePoolManagerForService
    {
        public ParticleSystem GetParticleSystem(ParticlePartition partition, int id);

        /// <summary>
        /// The partition and id name the pool that receives the returned system.
        /// </summary>
        public void ReleaseParticleSystem(ParticlePartition partition, int id, ParticleSystem particleSystem);
    }
}
