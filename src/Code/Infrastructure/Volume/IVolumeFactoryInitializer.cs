/*
 * One awaitable call that loads the volume factory's configuration.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Volume
{
    public interface IVolumeFactoryInitializer
    {
        public UniTask LoadConfigs();
    }
}
