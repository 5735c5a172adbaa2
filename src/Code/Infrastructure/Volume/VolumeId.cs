/*
 * Post-processing volume keys matched by VolumeSettings assets.
 */
namespace Code.Infrastructure.Volume
{
    public enum VolumeId
    {
        MenuRetro = 0,
    }
}
