/*
 * One awaitable call that loads the particle loader's configuration.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Particles
{
    public interface IParticleLoaderInitializer
    {
        public UniTask LoadConfigs();
    }
}
