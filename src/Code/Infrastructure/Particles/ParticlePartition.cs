/*
 * Groups particle effects, used to load and release them together.
 */
namespace Code.Infrastructure.Particles
{
    public enum ParticlePartition
    {
        ProjectileExplosions = 0,
        DestroyExplosions = 1,
    }
}
