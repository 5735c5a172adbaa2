/*
 * Exposes one awaitable call that loads the audio mixer asset.
 */
using Cysharp.Threading.Tasks;

namespace Code.Infrastructure.Audio
{
    public interface IAudioServiceInitializer
    {
        public UniTask LoadMixerAsset();
    }
}
