/*
 * Loads the ProjectileExplosions particle partition and checks that one-shot and looping emissions
 * take a system from its pool, place and play it, and deactivate it when done or cancelled, and
 * that releasing the partition destroys its pooled systems.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Code.Infrastructure.Particles;
using Tests.Helpers;
using UnityEngine;
using Xunit;

namespace Tests
{
    public class ParticleTests
    {
        [Fact]
        public async Task PooledSystemsEmitAtThePositionAndGoBackToTheirPool()
        {
            var container = App.Start();
            var loader = container.Resolve<IParticleLoader>();
            var particles = container.Resolve<IParticleService>();
            var pools = container.Resolve<IParticlePoolManagerForService>();
            await loader.LoadParticleSystems(ParticlePartition.ProjectileExplosions);
            // Loading alone leaves no system active, so FindObjectsOfType, which here sees only
            // active objects, finds none.
            Assert.Empty(Object.FindObjectsOfType<ParticleSystem>());
            var explosion = new ParticlePartitionIDPair(ParticlePartition.ProjectileExplosions, 0);

            var position = new Vector3(1, 2, 3);
            // Forget starts the emission; the single active system must already show 5 particles
            // at the given position.
            particles.EmitOneShot(explosion, 5, position, Quaternion.identity).Forget();
            var shot = Object.FindObjectsOfType<ParticleSystem>().Single();
            Assert.Equal(5, shot.particleCount);
            Assert.Equal(position, shot.transform.position);
            // Deactivation is how a finished one-shot is seen to return to its pool.
            await App.Until(() => !shot.gameObject.activeSelf);

            var cts = new CancellationTokenSource();
            particles.EmitTillCancelled(explosion, cts.Token, Vector3.zero, Quaternion.identity).Forget();
            var looping = Object.FindObjectsOfType<ParticleSystem>().Single();
            Assert.True(looping.isPlaying);
            // After 300 ms the looping system is still playing; only cancelling the token stops
            // and deactivates it.
            await Task.Delay(300);
            Assert.True(looping.isPlaying);
            cts.Cancel();
            await App.Until(() => !looping.gameObject.activeSelf);
            Assert.False(looping.isPlaying);

            var pooled = pools.GetParticleSystem(ParticlePartition.ProjectileExplosions, 0);
            // The pool is expected to hand back one of the two systems used above, so emitted
            // systems are reused.
            Assert.True(pooled == shot || pooled == looping);
            loader.ReleaseParticles(ParticlePartition.ProjectileExplosions);
            // Release destroys the pooled system, and the implicit bool of a destroyed Object is
            // false.
            Assert.False(pooled);
            // Asking the released partition for id 1 is expected to throw KeyNotFoundException.
            Assert.Throws<System.Collections.Generic.KeyNotFoundException>(() =>
                pools.GetParticleSystem(ParticlePartition.ProjectileExplosions, 1));
        }
    }
}
