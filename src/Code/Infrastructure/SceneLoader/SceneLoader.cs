/*
 * Loads the SceneInfo configs, then loads a scene by id through Addressables and optionally makes
 * it active. It builds a child container for the scene that callers can add to through two
 * callbacks before it is built. The scene instance and its container are stored under the same id
 * and removed together on unload, which also disposes the container. ScenesContainers is
 * observable, so subscribers see each scene container as it is added or removed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using ObservableCollections;
using Reflex.Attributes;
using Reflex.Core;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.SceneLoader
{
    /// <summary>
    /// Loads scenes by SceneId and gives each loaded scene its own container, a child of the
    /// container that made the loader.
    /// </summary>
    public class SceneLoader : ISceneLoader, ISceneContainerManager, ICustomSceneManagerInitializer
    {
        private readonly Dictionary<SceneId, SceneInstance> _loadedScenes = new();

        [Inject] private Container _container;
        private MultipleConfig<SceneInfo> _sceneInfos;

        public ObservableDictionary<SceneId, Container> ScenesContainers { get; } = new();

        public async UniTask LoadConfigs()
        {
            _sceneInfos = new MultipleConfig<SceneInfo>();
            await _sceneInfos.LoadConfigs();
        }

        public async UniTask LoadSceneAsync(SceneId id, LoadSceneMode loadMode, bool setActive,
            Action<Scene, ContainerBuilder> extraInstall = null, Action<Scene, ContainerBuilder> overrideParent = null)
        {
            // First throws InvalidOperationException when no SceneInfo has the id.
            var sceneInfo = _sceneInfos.Configs.First(info => info.SceneId == id);
            var sceneInstance = await Addressables.LoadSceneAsync(sceneInfo.SceneAsset, loadMode);
            var scene = sceneInstance.Scene;
            if (setActive)
                SceneManager.SetActiveScene(scene);

            var builder = new ContainerBuilder().SetParent(_container);
            // The parent callback runs before extraInstall, and both receive the builder already
            // parented to the loader's container.
            overrideParent?.Invoke(scene, builder);
            extraInstall?.Invoke(scene, builder);
            _loadedScenes[id] = sceneInstance;
            // Add throws on an id that is already present, so a scene must be unloaded before the
            // same id is loaded again.
            ScenesContainers.Add(id, builder.Build());
        }

        public async UniTask UnloadSceneAsync(SceneId id)
        {
            _loadedScenes.Remove(id, out var sceneInstance);
            await Addressables.UnloadSceneAsync(sceneInstance);
            ScenesContainers.Remove(id, out var container);
            container.Dispose();
        }

        public Scene GetScene(SceneId id)
        {
            return _loadedScenes[id].Scene;
        }
    }
}
