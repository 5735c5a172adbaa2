/*
 * A ScriptableObject audio entry that exposes its single-clip reference field through the base
 * class's Reference property.
 */
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    /// <summary>
    /// Audio entry with one clip.
    /// </summary>
    [CreateAssetMenu(fileName = "SingleAudioInfo", menuName = "Configs/Audio/SingleAudioInfo")]
    public class SingleAudioInfoConfig : AudioInfoConfig
    {
        public SingleAudioReference reference;

        public override AudioReference Reference => reference;
    }
}
