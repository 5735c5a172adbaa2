/*
 * Loads a prefab through its Addressables reference, instantiates it under an optional parent and
 * returns the instance's TComponent; Destroy hands the object to Unity's Object.Destroy.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.AssetManagement
{
    public class GameObjectFactory<TComponent> : IGameObjectFactory<TComponent> where TComponent : Component
    {
        public async UniTask<TComponent> CreateGameObject(AssetReference prefabReference, Transform parent = null)
        {
            var prefab = await prefabReference.LoadAssetAsync<GameObject>();
            return Object.Instantiate(prefab, parent).GetComponent<TComponent>();
        }

        public void Destroy(GameObject gameObject)
        {
            Object.Destroy(gameObject);
        }
    }
}
