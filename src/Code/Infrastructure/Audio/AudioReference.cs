using System;
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.Audio
{
    /// <summary>
    /// Distance tiers used to pick a clip variant for LOD audio.
    /// </summary>
    public enum AudioLODLevel
    {
        Interior, Close, Distant, Far
    }
    /// <summary>
    /// Clip entry that loads and unloads its own assets.
    /// </summary>
    [Serializable]
    public abstract class AudioReference
    {
        public abstract UniTask Load();
        public abstract void Unload();
    }
}
