using System.Threading;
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
        /// <summary>
        /// Yields the created player's transform; a cancelled source stops the creation.
        /// </summary>
        UniTask<Transform> Create(CancellationTokenSource cancellationTokenSource);
        void InjectPlayer(Container container);
    }
}
