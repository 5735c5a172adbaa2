/*
 * Loadable audio references held by audio configs: either one clip, or one clip per AudioLODLevel
 * chosen by distance. Unload releases the Addressables assets that Load acquired and clears the
 * loaded clips.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Audio
{
    /// <summary>
    /// Order matters: LODAudioReference maps array index i to level i, and GetLODLevel returns 0 to
    /// 3 by distance.
    /// </summary>
    public enum AudioLODLevel
    {
        Interior, Close, Distant, Far
    }
    [Serializable]
    public abstract class AudioReference
    {
        public abstract UniTask Load();
        public abstract void Unload();
    }

    [Serializable]
    public class SingleAudioReference : AudioReference
    {
        public AssetReference ClipReference;

        public AudioClip Clip { get; private set; }

        public override async UniTask Load()
        {
            Clip = await ClipReference.LoadAssetAsync<AudioClip>();
        }

        public override void Unload()
        {
            ClipReference.ReleaseAsset();
            Clip = null;
        }
    }

    [Serializable]
    public class LODAudioReference : AudioReference
    {
        /// <summary>
        /// One clip per AudioLODLevel, in the enum's order.
        /// </summary>
        public AssetReference[] ClipReferences;

        public Dictionary<AudioLODLevel, AudioClip> Clips { get; } = new();

        public override async UniTask Load()
        {
            // Clips load one after another; more than four entries create keys beyond the named
            // levels, and fewer leave the farther levels out of the dictionary.
            for (var i = 0; i < ClipReferences.Length; i++)
            {
                Clips[(AudioLODLevel)i] = await ClipReferences[i].LoadAssetAsync<AudioClip>();
            }
        }

        public override void Unload()
        {
            foreach (var clipReference in ClipReferences)
            {
                clipReference.ReleaseAsset();
            }

            Clips.Clear();
        }
    }
}
