/*
 * Takes a system from the pool manager and moves it to the given position and rotation. It then
 * either emits a fixed burst and waits the main module's duration, or plays until a token is
 * cancelled and then stops. Either way the system goes back to its pool. Both methods are
 * UniTaskVoid, so callers start them and cannot await them.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    /// <summary>
    /// Emits from pooled systems; each goes back to its pool once done.
    /// </summary>
    public class ParticleService : IParticleService
    {
        [Inject] private IParticlePoolManagerForService _poolManager;

        public async UniTaskVoid EmitOneShot(ParticlePartitionIDPair pair, int particleCount, Vector3 position,
            Quaternion rotation)
        {
            var particleSystem = GetPlaced(pair, position, rotation);
            particleSystem.Emit(particleCount);
            // With a duration of 2, the system returns to its pool 2 seconds after the burst,
            // whatever the particles' lifetime.
            await UniTask.WaitForSeconds(particleSystem.main.duration);
            _poolManager.ReleaseParticleSystem(pair.ParticlePartition, pair.ID, particleSystem);
        }

        public async UniTaskVoid EmitTillCancelled(ParticlePartitionIDPair pair, CancellationToken token,
            Vector3 position, Quaternion rotation)
        {
            var particleSystem = GetPlaced(pair, position, rotation);
            particleSystem.Play();
            // The wait ends only through the token, so a token that is never cancelled keeps the
            // system out of its pool.
            await UniTask.WaitUntilCanceled(token);
            particleSystem.Stop();
            _poolManager.ReleaseParticleSystem(pair.ParticlePartition, pair.ID, particleSystem);
        }

        private ParticleSystem GetPlaced(ParticlePartitionIDPair pair, Vector3 position, Quaternion rotation)
        {
            var particleSystem = _poolManager.GetParticleSystem(pair.ParticlePartition, pair.ID);
            particleSystem.transform.position = position;
            particleSystem.transform.rotation = rotation;
            return particleSystem;
        }
    }
}
