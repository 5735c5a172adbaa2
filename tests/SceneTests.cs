/*
 * Loads two testing segments additively through ISceneLoader and checks the child containers kept
 * per scene by ISceneContainerManager: each gets its own, built from the root container plus the
 * load call's extra bindings, and unloading a scene removes both it and its container.
 */
using System.Threading.Tasks;
using Code.Infrastructure.Audio;
using Code.Infrastructure.SceneLoader;
using Tests.Helpers;
using UnityEngine.SceneManagement;
using Xunit;

namespace Tests
{
    public class SceneTests
    {
        /// <summary>
        /// Bound only in the first segment's container, so resolving it tells that container apart.
        /// </summary>
        private class SegmentMarker
        {
        }

        [Fact]
        public async Task EachLoadedSceneGetsAChildContainerUntilItIsUnloaded()
        {
            var container = App.Start();
            var loader = container.Resolve<ISceneLoader>();
            var containers = container.Resolve<ISceneContainerManager>().ScenesContainers;

            // Only the first load passes true and installs the marker, and the test expects it to
            // become the active scene.
            await loader.LoadSceneAsync(SceneId.FirstTestingSegment, LoadSceneMode.Additive, true,
                (scene, builder) => builder.AddSingleton(typeof(SegmentMarker)));
            await loader.LoadSceneAsync(SceneId.SecondTestingSegment, LoadSceneMode.Additive, false);
            var first = loader.GetScene(SceneId.FirstTestingSegment);
            Assert.Equal("FirstTestingSegment", first.name);
            Assert.Equal(first, SceneManager.GetActiveScene());
            var firstContainer = containers[SceneId.FirstTestingSegment];
            Assert.NotNull(firstContainer.Resolve<SegmentMarker>());
            // The child container resolves the same IAudioService instance as the root, so root
            // bindings reach scene containers.
            Assert.Same(container.Resolve<IAudioService>(), firstContainer.Resolve<IAudioService>());
            Assert.Equal(2, containers.Count);

            // Unloading the first segment must leave the second loaded with its container kept.
            await loader.UnloadSceneAsync(SceneId.FirstTestingSegment);
            Assert.False(first.isLoaded);
            Assert.False(containers.TryGetValue(SceneId.FirstTestingSegment, out _));
            Assert.True(loader.GetScene(SceneId.SecondTestingSegment).isLoaded);
            Assert.True(containers.TryGetValue(SceneId.SecondTestingSegment, out _));
        }
    }
}
