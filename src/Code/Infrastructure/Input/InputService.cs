/*
 * Loads the input actions asset from InputServiceConfig, then enables or disables whole action
 * maps and adds or removes performed and canceled callbacks on single actions. LoadConfigs must
 * finish first, since every other method reads the asset field. An unbind only takes off a
 * delegate equal to one that was added.
 */
using System;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Input
{
    /// <summary>
    /// Maps and actions are addressed by their index in the input actions asset.
    /// </summary>
    public class InputService : IInputService, IInputServiceInitializer
    {
        private SingleConfig<InputServiceConfig> _config;
        private InputActionAsset _inputActionAsset;

        public async UniTask LoadConfigs()
        {
            _config = new SingleConfig<InputServiceConfig>();
            var config = await _config.LoadConfig();
            _inputActionAsset = config.inputActionAsset;
        }

        public void EnableMap(ActionMappings actionMap)
        {
            // The ActionMappings value is cast to its number and used as the map index, so the
            // enum values must match the map positions in the asset.
            _inputActionAsset.actionMaps[(int)actionMap].Enable();
        }

        public void DisableMap(ActionMappings actionMap)
        {
            _inputActionAsset.actionMaps[(int)actionMap].Disable();
        }

        public void BindActionPerformed(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            GetAction(mapId, actionId).performed += action;
        }

        public void BindActionCancelled(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            GetAction(mapId, actionId).canceled += action;
        }

        public void UnbindActionPerformed(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            GetAction(mapId, actionId).performed -= action;
        }

        public void UnbindActionCancelled(int mapId, int actionId, Action<InputAction.CallbackContext> action)
        {
            GetAction(mapId, actionId).canceled -= action;
        }

        /// <summary>
        /// An index past the end of the map or action list throws, and reordering maps or actions
        /// in the asset changes what each index reaches.
        /// </summary>
        private InputAction GetAction(int mapId, int actionId)
        {
            return _inputActionAsset.actionMaps[mapId].actions[actionId];
        }
    }
}
