/*
 * Abstract base for audio configs: each asset names its partition and an id, and subclasses supply
 * the AudioReference that loads the clip or clips.
 */
using System;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using Random = UnityEngine.Random;

namespace Code.Infrastructure.Audio
{
    [Config("Configs/Audio/AudioInfo", true, true)]
    public abstract class AudioInfoConfig : ScriptableObject
    {
        public AudioPartition GroupPartition;
        public int id;

        public abstract AudioReference Reference { get; }
    }
}
