using UnityEngine;

namespace Code.Infrastructure.Audio
{
    /// <summary>
    /// Audio entry with one clip per AudioLODLevel.
    /// </summary>
    [CreateAssetMenu(fileName = "LODAudioInfo", menuName = "Configs/Audio/LODAudioInfo")]
    public class LODAudioInfoConfig : AudioInfoConfig
    {
        public LODAudioReference reference;

        public override AudioReference Reference => reference;
    }
}
