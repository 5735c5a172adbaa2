/*
 * One awaitable call that loads the input service's configuration.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Input
{
    public interface IInputServiceInitializer
    {
        public UniTask LoadConfigs();
    }
}
