/*
 * Compares two pairs field by field and hashes both fields with HashCode.Combine, so pairs that
 * are equal by Equals always share a hash code.
 */
using System;

namespace Code.Infrastructure.Particles
{
    /// <summary>
    /// Key of one particle pool; value equality lets a fresh pair find the stored pool.
    /// </summary>
    [Serializable]
    public struct ParticlePartitionIDPair : IEquatable<ParticlePartitionIDPair>
    {
        public ParticlePartition ParticlePartition;
        public int ID;

        public ParticlePartitionIDPair(ParticlePartition particlePartition, int id)
        {
            ParticlePartition = particlePartition;
            ID = id;
        }

        public bool Equals(ParticlePartitionIDPair other)
        {
            return ParticlePartition == other.ParticlePartition && ID == other.ID;
        }

        public override bool Equals(object obj)
        {
            // An object of another type, or null, gives false.
            return obj is ParticlePartitionIDPair other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(ParticlePartition, ID);
        }
    }
}
