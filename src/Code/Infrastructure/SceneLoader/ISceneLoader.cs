/*
 * Loads and unloads scenes by SceneId and returns a Scene by id. On load, two optional callbacks
 * receive the scene and a Reflex ContainerBuilder: one for extra installs and one for overriding
 * the parent.
 */
using System;
using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Code.Infrastructure.SceneLoader
{
    public interface ISceneLoader
    {
        public UniTask LoadSceneAsync(SceneId id, LoadSceneMode loadMode, bool setActive,Action<Scene,ContainerBuilder> extraInstall = null,Action<Scene,ContainerBuilder> overrideParent = null);
        public UniTask UnloadSceneAsync(SceneId id);
        public Scene GetScene(SceneId id);
    }
}
