/*
 * Emits particles for a partition and id pair at a position and rotation. It can emit a set count
 * once or keep emitting until the token is cancelled, and both calls are fire-and-forget.
 */
using System.Threading;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Particles
{
    public interface IParticleService
    {
        public UniTaskVoid EmitOneShot(ParticlePartitionIDPair pair, int particleCount, Vector3 position, Quaternion rotation);

        public UniTaskVoid EmitTillCancelled(ParticlePartitionIDPair pair, CancellationToken token,Vector3 position, Quaternion rotation);
    }
}
