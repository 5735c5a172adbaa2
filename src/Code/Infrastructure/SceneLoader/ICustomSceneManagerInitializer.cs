/*
 * One awaitable call that loads the custom scene manager's configuration.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.SceneLoader
{
    public interface ICustomSceneManagerInitializer
    {
        public UniTask LoadConfigs();
    }
}
