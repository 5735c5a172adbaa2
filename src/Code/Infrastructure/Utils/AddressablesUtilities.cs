/*
 * Reports whether a string key, such as a label, exists in the Addressables content catalog.
 */
using Cysharp.Threading.Tasks;
using UnityEngine.AddressableAssets;

namespace Code.Infrastructure.Utils
{
    public static class AddressablesUtilities
    {
        public static async UniTask<bool> CheckLabelExists(string labelName)
        {
            var operation = Addressables.InitializeAsync();
            await operation.Task;

            var locator = operation.Result;

            // The handle is released once the locator is taken; only its key list is used
            // afterward.
            Addressables.Release(operation);

            foreach (var key in locator.Keys)
            {
                if (key is string stringKey && stringKey == labelName)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
