/*
 * Config for one particle effect, with several assets allowed since Multiple is true. It holds the
 * prefab reference, id, partition and CountInPool pool size. It also has a PartitionIDPair field
 * beside the separate particleId and particlePartition.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Particles
{
    [CreateAssetMenu(fileName = "ParticleInfo", menuName = "Configs/Particles/ParticleInfo")]
    [Config("Configs/Particles/ParticleInfo",true)]
    public class ParticleInfo : ScriptableObject
    {
        public AssetReference particleSystem;
        public int particleId;
        public ParticlePartition particlePartition;
        
        public int CountInPool;

        public ParticlePartitionIDPair PartitionIDPair;
    }
}
