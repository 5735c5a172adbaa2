/*
 * Plays clips loaded by the audio factory through pooled or caller-supplied AudioSources, routes
 * each one to a mixer group named after AudioGroupType, and fades mixer parameters. One-shot plays
 * release a pooled source after the clip's length, and looping plays run until their registered
 * cancellation source is cancelled. LoadMixerAsset must complete before any playback or fade,
 * since they all use the mixer. Clips are found by partition and id in the factory's
 * ReferenceDictionary.
 */
using System;
using System.Collections.Generic;
using System.Net.Mime;
using System.Threading;
using Alchemy.Inspector;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using UnityEngine;
using UnityEngine.Audio;
using Random = UnityEngine.Random;

namespace Code.Infrastructure.Audio
{
    public class AudioService : IAudioService, IAudioServiceInitializer
    {
        /// <summary>
        /// One looping clip per partition/id pair; CancelMusic cancels an entry and
        /// ReleaseCancellationSource removes it, and the pair must be removed before it loops
        /// again, since Dictionary.Add throws on a duplicate key.
        /// </summary>
        private readonly Dictionary<AudioPartitionIdPair, CancellationTokenSource>
            audioPartitionLoopingClipCancellationSources = new();
        
        [Inject] private IAudioFactory audioFactory;
        [Inject] private IAudioSourcePool audioSourcePool;
        private AudioMixer mixer;

        public void SetAudioListener(AudioListener listener)
        {
            // Requires Camera.main; the follower only stores the camera transform as its target.
            listener.gameObject.AddComponent<AudioSourceFollower>().FollowTarget =
                UnityEngine.Camera.main.transform;
        }

        public async UniTask LoadMixerAsset()
        {
            mixer = await AudioHelper.GetMainMixerAsset();
        }

        public async UniTaskVoid PlayOneShot(AudioPartition groupPartition, int id, AudioGroupType audioGroupType,
            Vector3 position = default, AudioSourceType sourceType = AudioSourceType.NoBlend,
            AudioSource audioSource = null, bool isLOD = false)
        {
            // LOD clips are chosen by the play position's distance from the main camera; a
            // reference of the other kind gives null, and then nothing plays.
            var clip = isLOD
                ? GetLODClip(groupPartition, id, AudioHelper.GetLODLevel(position))
                : GetSingleClip(groupPartition, id);
            if (!clip)
                return;

            // A caller-supplied source is used as it is and never returned to the pool; only a
            // pooled source is released after playback.
            var source = audioSource ? audioSource : audioSourcePool.GetSource(sourceType);
            source.transform.position = position;
            // Uses the first group that matches the enum name; with no match, the index throws.
            source.outputAudioMixerGroup = mixer.FindMatchingGroups(audioGroupType.ToString())[0];

            source.PlayOneShot(clip);

            var duration = clip.length;
            // Waiting the clip's length keeps a pooled source out of the pool until the one-shot
            // has finished.
            await UniTask.WaitForSeconds(duration);

            if (!audioSource)
                audioSourcePool.ReleaseSource(source);
        }

        public async UniTaskVoid PlayOneShot(AudioPartition groupPartition, int id, AudioGroupType audioGroupType,
            Transform parent, AudioSourceType sourceType = AudioSourceType.NoBlend, AudioSource audioSource = null)
        {

            var clip = GetSingleClip(groupPartition, id);
            if (!clip)
                return;
            
            var source = audioSource ? audioSource : audioSourcePool.GetSource(sourceType);
            // The source is parented to the target and centred on it.
            source.transform.SetParent(parent);
            source.transform.localPosition = Vector3.zero;
            source.outputAudioMixerGroup = mixer.FindMatchingGroups(audioGroupType.ToString())[0];

            source.PlayOneShot(clip);

            var duration = clip.length;
            await UniTask.WaitForSeconds(duration);

            if (!audioSource)
                audioSourcePool.ReleaseSource(source);
        }

        public void CancelMusic(AudioPartition groupPartition, int id)
        {
            // Unknown pairs are ignored; cancelling resumes the matching PlayRepeatedly, which
            // stops the source and releases a pooled one, and the entry stays until
            // ReleaseCancellationSource.
            if (!audioPartitionLoopingClipCancellationSources.TryGetValue(new AudioPartitionIdPair(groupPartition, id),
                    out var source))
                return;
            source.Cancel();
            source.Dispose();
        }

        public void ReleaseCancellationSource(AudioPartition groupPartition, int id)
        {
            audioPartitionLoopingClipCancellationSources.Remove(new AudioPartitionIdPair(groupPartition, id));
        }

        public async UniTaskVoid PlayRepeatedly(AudioPartition groupPartition, int id, AudioGroupType audioGroupType,
            Vector3 position = default, AudioSourceType sourceType = AudioSourceType.NoBlend,
            AudioSource audioSource = null, CancellationTokenSource cancellationTokenSource = null)
        {
            var clip = GetSingleClip(groupPartition, id);
            if (!clip)
                return;
            var source = audioSource ? audioSource : audioSourcePool.GetSource(sourceType);
            source.transform.position = position;
            source.outputAudioMixerGroup = mixer.FindMatchingGroups(audioGroupType.ToString())[0];
            source.loop = true;
            source.clip = clip;
            source.Play();

            // A caller-supplied cancellation source is registered as well, so CancelMusic also
            // disposes it.
            var cancel = cancellationTokenSource ?? new CancellationTokenSource();
            audioPartitionLoopingClipCancellationSources.Add(new AudioPartitionIdPair(groupPartition, id), cancel);
            // Registration happens after playback starts; the await lasts until the pair is
            // cancelled.
            await source.StopOnceUsed(cancel);
            if (!audioSource)
                audioSourcePool.ReleaseSource(source);
        }

        public async UniTaskVoid PlayRepeatedly(AudioPartition groupPartition, int id, AudioGroupType audioGroupType,
            Transform parent, AudioSourceType sourceType = AudioSourceType.NoBlend, AudioSource audioSource = null,
            CancellationTokenSource cancellationTokenSource = null)
        {
            var clip = GetSingleClip(groupPartition, id);
            if (!clip)
                return;
            var source = audioSource ? audioSource : audioSourcePool.GetSource(sourceType);
            source.transform.SetParent(parent);
            source.transform.localPosition = Vector3.zero;
            source.outputAudioMixerGroup = mixer.FindMatchingGroups(audioGroupType.ToString())[0];
            source.loop = true;
            source.clip = clip;
            source.Play();

            var cancel = cancellationTokenSource ?? new CancellationTokenSource();
            audioPartitionLoopingClipCancellationSources.Add(new AudioPartitionIdPair(groupPartition, id), cancel);
            await source.StopOnceUsed(cancel);
            if (!audioSource)
                audioSourcePool.ReleaseSource(source);
        }

        public AudioClip GetSingleClip(AudioPartition groupPartition, int id)
        {
            // Indexing throws if the partition is not loaded in the factory or the id is absent;
            // CheckClip tests for the id first.
            return (audioFactory.ReferenceDictionary[groupPartition][id] as SingleAudioReference)?.Clip;
        }

        public AudioClip GetLODClip(AudioPartition groupPartition, int id, AudioLODLevel lodLevel)
        {
            // Also throws if the LOD reference holds no clip for the requested level.
            return (audioFactory.ReferenceDictionary[groupPartition][id] as LODAudioReference)?.Clips[lodLevel];
        }

        public bool CheckClip(AudioPartition groupPartition, int id)
        {
            return audioFactory.ReferenceDictionary[groupPartition].ContainsKey(id);
        }

        public async UniTask ApplyParameter(string effectName, float value, float time, Action callback = null,
            CancellationTokenSource cts = null)
        {
            // An exact match skips the fade and calls the callback at once; a parameter that
            // cannot be read is faded anyway.
            if (mixer.GetFloat(effectName, out var oldValue))
            {
                if (oldValue == value)
                {
                    callback?.Invoke();
                    return;
                }
            }

            await mixer.ApplyParameterSmooth(effectName, value, time, callback, cts);
        }

        public async UniTask ChangeGroupVolume(AudioGroupType groupType, float value, float time,
            Action callback = null,
            CancellationTokenSource cts = null)
        {
            var name = AudioHelper.GetMixerEffectName(groupType);
            if (mixer.GetFloat(name, out var oldValue))
            {
                // Volumes use an approximate comparison, unlike ApplyParameter's exact one, so
                // tiny float differences count as already applied.
                if (Mathf.Approximately(oldValue, value))
                {
                    callback?.Invoke();
                    return;
                }
            }

            await mixer.ChangeGroupVolume(groupType, value, time, callback, cts);
        }
    }

    /// <summary>
    /// Dictionary key for looping clips; value equality and a combined hash make pairs with the
    /// same partition and id find the same entry.
    /// </summary>
    public struct AudioPartitionIdPair : IEquatable<AudioPartitionIdPair>
    {
        public AudioPartition AudioPartition;
        public int ID;

        public AudioPartitionIdPair(AudioPartition audioPartition, int id)
        {
            AudioPartition = audioPartition;
            ID = id;
        }

        public bool Equals(AudioPartitionIdPair other)
        {
            return AudioPartition == other.AudioPartition && ID == other.ID;
        }

        public override bool Equals(object obj)
        {
            return obj is AudioPartitionIdPair other && Equals(other);
        }

        public override int GetHashCode()
        {
            return HashCode.Combine(AudioPartition, ID);
        }
    }
}
