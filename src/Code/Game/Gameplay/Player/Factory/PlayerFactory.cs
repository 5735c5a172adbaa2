using Code.Infrastructure.Logger;
using Code.Infrastructure.UI;
using Code.Infrastructure.UI.View;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using Reflex.Core;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Game.Gameplay.Player.Factory
{
    /// <summary>
    /// Player factory; CreatePlayer currently always yields null.
    /// </summary>
    public class PlayerFactory : System.IDisposable, IPlayerFactory
    {
        public async UniTask<GameObject> CreatePlayer()
        {
            GameObject player = null;
            return player;
        }

        public void InjectPlayer(Container container)
        {
        }

        public void Dispose()
        {
        }
    }
}
