/*
 * Creates the player object from an addressable reference in a loaded config, links its movement
 * controller to its motor, and later injects dependencies into the root object's components.
 * Create must finish before InjectPlayer, which reads the stored player, and Dispose releases the
 * loaded config.
 */
using System.Threading;
using Code.Infrastructure.AssetManagement;
using Code.Infrastructure.UI;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using Reflex.Attributes;
using Reflex.Core;
using Reflex.Injectors;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;

namespace Code.Game.Gameplay.Player.Factory
{
    /// <summary>
    /// Player factory; the created player's controller drives its motor.
    /// </summary>
    public class PlayerFactory : System.IDisposable, IPlayerFactory
    {
        [Inject] private IGameObjectFactory<Transform> _gameObjectFactory;
        private SingleConfig<PlayerFactorySettings> _settings;
        private Transform _player;

        public async UniTask<Transform> Create(CancellationTokenSource cancellationTokenSource)
        {
            _settings = new SingleConfig<PlayerFactorySettings>();
            var settings = await _settings.LoadConfig();
            // Cancellation is checked only once, after the config load; the object creation below
            // does not observe it.
            cancellationTokenSource.Token.ThrowIfCancellationRequested();

            _player = await _gameObjectFactory.CreateGameObject(settings.Player);
            var controller = _player.GetComponent<PlayerMovementController>();
            // Assigning the controller makes the kinematic motor call this controller's update and
            // collision callbacks.
            controller.Motor.CharacterController = controller;
            return _player;
        }

        public void InjectPlayer(Container container)
        {
            // GetComponents covers the root object only, so components on child objects are not
            // injected.
            foreach (var component in _player.gameObject.GetComponents<Component>())
            {
                AttributeInjector.Inject(component, container);
            }
        }

        public void Dispose()
        {
            _settings?.Dispose();
        }
    }
}
