/*
 * Observable dictionary of Reflex containers keyed by SceneId.
 */
using ObservableCollections;
using Reflex.Core;

namespace Code.Infrastructure.SceneLoader
{
    public interface ISceneContainerManager
    {
        public ObservableDictionary<SceneId, Container> ScenesContainers { get; }
    }
}
