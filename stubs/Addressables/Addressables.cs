// Stand-in for Addressables (UnityEngine.AddressableAssets, ResourceLocators,
// ResourceManagement): assets load at once from the JSON asset files copied to the build output;
// a scene address without a file loads an empty scene of that name.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using UnityEngine.AddressableAssets.ResourceLocators;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine.AddressableAssets
{
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) =>
            Run(() => (TObject)AssetFiles.Load(KeyOf(key), typeof(TObject)));

        /// <summary>
        /// Every asset whose address is the key or whose labels hold it.
        /// </summary>
        public static AsyncOperationHandle<IList<TObject>> LoadAssetsAsync<TObject>(object key, Action<TObject> callback) =>
            Run<IList<TObject>>(() =>
            {
                var assets = AssetFiles.Find(KeyOf(key)).Select(a => AssetFiles.Load(a, typeof(TObject)))
                    .OfType<TObject>().ToList();
                if (callback != null)
                    assets.ForEach(callback);
                return assets;
            });

        public static AsyncOperationHandle<IResourceLocator> InitializeAsync() =>
            Run<IResourceLocator>(() => new ResourceLocationMap(AssetFiles.Keys));

        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key,
            LoadSceneMode loadMode = LoadSceneMode.Single) =>
            Run(() => new SceneInstance { Scene = SceneManager.Load(Path.GetFileName(KeyOf(key)), loadMode) });

        public static AsyncOperationHandle<SceneInstance> UnloadSceneAsync(SceneInstance scene) =>
            Run(() =>
            {
                SceneManager.Unload(scene.Scene);
                return scene;
            });

        /// <summary>
        /// Loaded assets are not shared, so there is nothing to free.
        /// </summary>
        public static void Release<TObject>(TObject obj)
        {
        }

        private static string KeyOf(object key) => key is AssetReference reference ? reference.AssetGUID : (string)key;

        /// <summary>
        /// Runs the operation at once and wraps its result or exception in a finished task, so
        /// every handle is already done when returned; Addressables completes its operations
        /// asynchronously.
        /// </summary>
        private static AsyncOperationHandle<T> Run<T>(Func<T> operation)
        {
            try
            {
                return new AsyncOperationHandle<T>(Task.FromResult(operation()));
            }
            catch (Exception exception)
            {
                return new AsyncOperationHandle<T>(Task.FromException<T>(exception));
            }
        }
    }

    /// <summary>
    /// Holds the address of its asset.
    /// </summary>
    [Serializable]
    public class AssetReference
    {
        public AssetReference(string guid) => AssetGUID = guid;

        public string AssetGUID { get; }

        public AsyncOperationHandle<TObject> LoadAssetAsync<TObject>() => Addressables.LoadAssetAsync<TObject>(this);

        /// <summary>
        /// Does nothing in this stub, unlike Addressables, where it releases the asset this
        /// reference loaded.
        /// </summary>
        public void ReleaseAsset()
        {
        }
    }
}

namespace UnityEngine.AddressableAssets.ResourceLocators
{
    public interface IResourceLocator
    {
        IEnumerable<object> Keys { get; }
    }

    internal class ResourceLocationMap : IResourceLocator
    {
        public ResourceLocationMap(IEnumerable<object> keys) => Keys = keys;

        public IEnumerable<object> Keys { get; }
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public struct SceneInstance
    {
        public Scene Scene { get; internal set; }
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public readonly struct AsyncOperationHandle<TObject>
    {
        public AsyncOperationHandle(Task<TObject> task) => Task = task;

        public Task<TObject> Task { get; }
        public TObject Result => Task.Result;

        public TObject WaitForCompletion() => Task.GetAwaiter().GetResult();
    }
}
