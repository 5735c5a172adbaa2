using Alchemy.Extensions;
using Code.Infrastructure.Audio.Debugger;
using Code.Infrastructure.Audio.Debugger.Configs;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    /// <summary>
    /// Names must match mixer group names; AudioService looks groups up by ToString().
    /// </summary>
    [AudioMixerEnum]
    public enum AudioGroupType
    {
        Master,
        SFX,
        Music,
        UIFX,
    }

    /// <summary>
    /// Partitions of the audio reference table; each must be loaded before its clips are played.
    /// </summary>
    public enum AudioPartition
    {
        Music,
        UI,
        SFX,
    }
}
