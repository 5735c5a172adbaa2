using Cysharp.Threading.Tasks;
using Reflex.Core;
using UnityEngine;

namespace Code.Game.Gameplay.Player.Factory
{
    /// <summary>
    /// Creates the player object and injects it into a container.
    /// </summary>
    public interface IPlayerFactory
    {
        UniTask<GameObject> CreatePlayer();
        void InjectPlayer(Container container);
    }
}
