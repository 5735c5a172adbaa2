/*
 * One awaitable call that loads the audio source pool's configuration.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Audio
{
    public interface IAudioSourcePoolInitializer
    {
        public UniTask LoadConfigs();
    }
}
