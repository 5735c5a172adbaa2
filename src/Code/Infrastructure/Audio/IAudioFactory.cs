/*
 * Audio factory contracts: a startup load step, plus per-partition loading and unloading of the
 * references AudioService looks up by partition and id.
 */
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    public interface IAudioFactoryInitializer
    {
        UniTask LoadConfigs();
    }

    public interface IAudioFactory
    {
        Dictionary<AudioPartition, Dictionary<int, AudioReference>> ReferenceDictionary { get; }

        void UnloadAudioClips(AudioPartition groupPartition);

        UniTask LoadAudioClips(AudioPartition groupPartition);
    }
}
