/*
 * Static audio helpers: they load the mixer asset through Addressables, pick an AudioLODLevel from
 * the distance to the main camera, name a group's volume parameter, and fade an exposed parameter
 * in fixed 0.02-second steps. The AudioSource extension stops a source once a token is cancelled.
 */
using System;
using System.Threading;
using Code.Infrastructure.Generators;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.Audio;

namespace Code.Infrastructure.Audio
{
    public static class AudioHelper
    {
        private const string MixerSettingsKey = "Configs/Audio/AudioMixer";
        private const float FadeStep = 0.02f;

        /// <summary>
        /// Farthest distance from the main camera of each AudioLODLevel but the last.
        /// </summary>
        private static readonly float[] LODDistances = { 5f, 20f, 50f };

        public static async UniTask<AudioMixer> GetMainMixerAsset()
        {
            var settings = await Addressables.LoadAssetAsync<AudioMixerSettings>(MixerSettingsKey);
            return settings.mixerAsset;
        }

        public static AudioLODLevel GetLODLevel(Vector3 position)
        {
            var distance = Vector3.Distance(UnityEngine.Camera.main.transform.position, position);
            var level = 0;
            // Counts the thresholds the distance exceeds: 12 passes 5 and stops at 20, giving
            // Close, and anything over 50 gives Far; a distance exactly on a threshold stays at
            // the lower level. Needs Camera.main.
            while (level < LODDistances.Length && distance > LODDistances[level])
            {
                level++;
            }

            return (AudioLODLevel)level;
        }

        public static string GetMixerEffectName(AudioGroupType groupType)
        {
            // SFX gives "SFXVolume", so the mixer must expose a parameter with that name.
            return groupType + "Volume";
        }

        /// <summary>
        /// Moves the exposed parameter to value over time; a cancelled source stops the fade without
        /// the callback.
        /// </summary>
        public static async UniTask ApplyParameterSmooth(this AudioMixer mixer, string effectName, float value,
            float time, Action callback = null, CancellationTokenSource cts = null)
        {
            mixer.GetFloat(effectName, out var startValue);
            var elapsed = 0f;
            // A time of 1 takes about 50 steps, and a zero or negative time sets the value at
            // once; cancellation is checked after each wait, and the final SetFloat corrects drift
            // in elapsed.
            while (elapsed < time)
            {
                await UniTask.WaitForSeconds(FadeStep);
                if (cts != null && cts.IsCancellationRequested)
                    return;
                elapsed += FadeStep;
                mixer.SetFloat(effectName, Mathf.Lerp(startValue, value, elapsed / time));
            }

            mixer.SetFloat(effectName, value);
            callback?.Invoke();
        }

        public static UniTask ChangeGroupVolume(this AudioMixer mixer, AudioGroupType groupType, float value,
            float time, Action callback = null, CancellationTokenSource cts = null)
        {
            return mixer.ApplyParameterSmooth(GetMixerEffectName(groupType), value, time, callback, cts);
        }

        public static async UniTask StopOnceUsed(this AudioSource source, CancellationTokenSource cts)
        {
            // Completes only when the token is cancelled, then stops the source.
            await UniTask.WaitUntilCanceled(cts.Token);
            source.Stop();
        }
    }

    [AudioMixerEnum]
    public enum AudioGroupType
    {
        Master,
        SFX,
        Music,
        UIFX,
    }

    public enum AudioPartition
    {
        Music,
        UI,
        SFX,
    }
}
