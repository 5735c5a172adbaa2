/*
 * Loads and releases particle system assets one partition at a time, plus a Dispose call.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public interface IParticleLoader  
    {
        public UniTask LoadParticleSystems(ParticlePartition partition);

        public void  ReleaseParticles(ParticlePartition partition);

        public void Dispose();
    }
}
