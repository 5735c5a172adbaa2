/*
 * Exercises the audio services of a freshly started app: pooled and caller-owned one-shot
 * playback, looping music with cancellation, mixer fades, distance-based LOD clip choice with
 * partition unloading, and the listener's camera follower. xUnit builds a new instance for each
 * test, so the constructor gives every test its own container, a scene cleared by App.Start and
 * every audio partition loaded. Several checks find the playing AudioSource through
 * FindObjectsOfType, which in these stubs sees only objects active in their hierarchy, so sources
 * deactivated on return to a pool are not found.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Code.Infrastructure.Audio;
using Code.Infrastructure.Utils;
using Tests.Helpers;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

namespace Tests
{
    public class AudioTests
    {
        private readonly IAudioService audio;
        private readonly IAudioFactory factory;
        private readonly IAudioSourcePool pool;

        public AudioTests()
        {
            var container = App.Start();
            audio = container.Resolve<IAudioService>();
            factory = container.Resolve<IAudioFactory>();
            pool = container.Resolve<IAudioSourcePool>();
            // A constructor cannot await, so each partition's load is turned into a task and
            // blocked on before any test runs.
            foreach (var partition in Enum.GetValues<AudioPartition>())
                factory.LoadAudioClips(partition).AsTask().Wait();
        }

        /// <summary>
        /// Single throws unless exactly one AudioSource is playing, so each call also checks that
        /// no other source started.
        /// </summary>
        private static AudioSource PlayingSource() =>
            Object.FindObjectsOfType<AudioSource>().Single(s => s.isPlaying);

        [Fact]
        public async Task PlayOneShotUsesAPooledSourceAndReturnsItToThePoolOfItsType()
        {
            var position = new Vector3(1, 2, 3);
            // Forget starts playback without awaiting it; the next line expects the source to be
            // playing already when the call returns.
            audio.PlayOneShot(AudioPartition.SFX, 1, AudioGroupType.SFX, position, AudioSourceType.Full3D).Forget();

            var source = PlayingSource();
            // Full3D is expected to give a fully 3D blend of 1, and the mixer group is expected to
            // carry the AudioGroupType's name.
            Assert.Equal(1f, source.spatialBlend);
            Assert.Equal("SFX", source.outputAudioMixerGroup.name);
            Assert.Equal(position, source.transform.position);
            // The source is deactivated when playback ends and it goes back to its pool; Until
            // polls for that with a five-second limit.
            await App.Until(() => !source.gameObject.activeSelf);
            Assert.False(source.isPlaying);
            // Pools are kept per AudioSourceType: the NoBlend pool must hand out another source,
            // while the Full3D pool returns this one.
            Assert.NotSame(source, pool.GetSource(AudioSourceType.NoBlend));
            Assert.Same(source, pool.GetSource(AudioSourceType.Full3D));
        }

        [Fact]
        public async Task ACallersSourceIsUsedAndNeverPooled()
        {
            var own = new GameObject("Own").AddComponent<AudioSource>();
            var parent = new GameObject("Parent").transform;
            parent.position = new Vector3(4, 0, 0);
            // Given a caller's source and a parent transform, the service plays on that source
            // instead of a pooled one.
            audio.PlayOneShot(AudioPartition.UI, 0, AudioGroupType.UIFX, parent, audioSource: own).Forget();

            Assert.Same(own, PlayingSource());
            Assert.Equal("UIFX", own.outputAudioMixerGroup.name);
            // Moving the parent after playback has started checks that the source keeps following
            // it, with no offset.
            parent.position = new Vector3(9, 0, 0);
            Assert.Equal(parent.position, own.transform.position);
            // After 300 ms the caller's source is still active and absent from the NoBlend pool,
            // so it was not handed to a pool.
            await Task.Delay(300);
            Assert.True(own.gameObject.activeSelf);
            Assert.NotSame(own, pool.GetSource(AudioSourceType.NoBlend));
        }

        [Fact]
        public async Task PlayRepeatedlyLoopsUntilCancelledAndPlaysAgainAfterRelease()
        {
            // Music starts on a looping source that must still be playing after 700 ms.
            audio.PlayRepeatedly(AudioPartition.Music, 0, AudioGroupType.Music).Forget();
            var first = PlayingSource();
            Assert.True(first.loop);
            await Task.Delay(700);
            Assert.True(first.isPlaying);

            // CancelMusic stops the loop for partition Music, id 0, and its source is deactivated.
            audio.CancelMusic(AudioPartition.Music, 0);
            await App.Until(() => !first.gameObject.activeSelf);
            Assert.False(first.isPlaying);

            // The cancellation source for the same partition and id is released before playing
            // again; the second play must find a newly playing source and stop it the same way.
            audio.ReleaseCancellationSource(AudioPartition.Music, 0);
            audio.PlayRepeatedly(AudioPartition.Music, 0, AudioGroupType.Music).Forget();
            var second = PlayingSource();
            audio.CancelMusic(AudioPartition.Music, 0);
            await App.Until(() => !second.isPlaying);
        }

        [Fact]
        public async Task FadesCallBackAtTheEndOrAtOnceWhereTheValueIsSet()
        {
            var faded = false;
            // A 0.1 s fade is awaited to its end, where the callback runs.
            await audio.ChangeGroupVolume(AudioGroupType.Music, -20, 0.1f, () => faded = true);
            Assert.True(faded);

            var atOnce = false;
            // The group is already at -20, so even a 60 s fade to -20 is expected to complete
            // synchronously and call back at once.
            var again = audio.ChangeGroupVolume(AudioGroupType.Music, -20, 60, () => atOnce = true);
            Assert.True(again.AsTask().IsCompleted);
            Assert.True(atOnce);

            var cancelled = false;
            var cts = new CancellationTokenSource();
            // An exposed mixer parameter is faded by name; cancelling the token ends the await
            // without an exception and without the callback.
            var fade = audio.ApplyParameter("SFXVolume", -40, 60, () => cancelled = true, cts);
            cts.Cancel();
            await fade;
            Assert.False(cancelled);
        }

        [Fact]
        public void LODClipsFollowTheDistanceFromTheMainCameraAndPartitionsUnload()
        {
            var service = (AudioService)audio;
            // Distances 1, 10, 30 and 100 straight ahead on z must map, in order, to the
            // AudioLODLevel values as declared, one distance per level.
            var levels = new[] { 1f, 10f, 30f, 100f }
                .Select(distance => AudioHelper.GetLODLevel(new Vector3(0, 0, distance))).ToArray();
            Assert.Equal(Enum.GetValues<AudioLODLevel>(), levels);
            // SFX id 0 holds only LOD variants, so it has a Far clip but no single clip, and
            // CheckClip still counts it as present; id 99 is unknown.
            Assert.Equal("ExplosionFar", service.GetLODClip(AudioPartition.SFX, 0, AudioLODLevel.Far).name);
            Assert.Null(service.GetSingleClip(AudioPartition.SFX, 0));
            Assert.True(service.CheckClip(AudioPartition.SFX, 0));
            Assert.False(service.CheckClip(AudioPartition.SFX, 99));

            // Unloading SFX drops its clips while Music keeps its own.
            factory.UnloadAudioClips(AudioPartition.SFX);
            Assert.Null(service.GetSingleClip(AudioPartition.SFX, 1));
            Assert.Equal("MusicTheme", service.GetSingleClip(AudioPartition.Music, 0).name);
        }

        [Fact]
        public async Task TheListenerFollowsTheMainCameraAndLabelsAreKnown()
        {
            var listener = new GameObject("Listener").AddComponent<AudioListener>();
            // Setting the listener is expected to attach an AudioSourceFollower that tracks the
            // main camera's transform.
            audio.SetAudioListener(listener);
            Assert.Same(UnityEngine.Camera.main.transform, listener.GetComponent<AudioSourceFollower>().FollowTarget);

            // Label lookup is case sensitive: only the exact name is found.
            Assert.True(await AddressablesUtilities.CheckLabelExists("AudioInfoConfig"));
            Assert.False(await AddressablesUtilities.CheckLabelExists("audioinfoconfig"));
        }
    }
}
