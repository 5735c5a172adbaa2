/*
 * Loads ScriptableObject configs through Addressables using the config type's name as the key,
 * either keeping all matches or only the first. Each wrapper keeps the load handle so Dispose can
 * release it; configs should not be used after that.
 */
using System;
using System.Collections.Generic;
using Cysharp.Threading.Tasks;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Infrastructure.Utils
{
    public class MultipleConfig<TConfig> : IDisposable where TConfig : ScriptableObject
    {
        private AsyncOperationHandle<IList<TConfig>> _operation;

        public IList<TConfig> Configs { get; private set; }

        public async UniTask<IList<TConfig>> LoadConfigs()
        {
            // Passing null as the callback means no per-asset action; every asset under the key is
            // returned in one list.
            _operation = Addressables.LoadAssetsAsync<TConfig>(typeof(TConfig).Name, null);
            Configs = await _operation.Task;

            return Configs;
        }

        public void Dispose()
        {
            Addressables.Release(_operation);
        }
    }

    public class SingleConfig<TConfig> : IDisposable where TConfig : ScriptableObject
    {
        private AsyncOperationHandle<IList<TConfig>> _operation;

        public TConfig Config { get; private set; }

        public async UniTask<TConfig> LoadConfig()
        {
            _operation = Addressables.LoadAssetsAsync<TConfig>(typeof(TConfig).Name, null);
            IList<TConfig> multipleConfigs = await _operation.Task;
            // When nothing matches, Config keeps its default and null is returned.
            if (multipleConfigs.Count > 0)
            {
                Config = multipleConfigs[0];
            }

            return Config;
        }

        public void Dispose()
        {
            Addressables.Release(_operation);
        }
    }
}
