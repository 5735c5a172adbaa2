using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.AssetManagement
{
    /// <summary>
    /// Creates prefab instances and hands back their TComponent; each goes back through Destroy.
    /// </summary>
    public interface IGameObjectFactory<TComponent> where TComponent : Component
    {
        public UniTask<TComponent> CreateGameObject(AssetReference prefabReference, Transform parent = null);

        public void Destroy(GameObject gameObject);
    }
}
