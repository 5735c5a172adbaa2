/*
 * Switches input action maps on and off by ActionMappings value. It also attaches and detaches
 * callbacks for the performed and cancelled phases of an action. Binding calls address the map and
 * the action by int ids rather than by the enums.
 */
using System;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Input
{
    public interface IInputService
    {
        public void EnableMap(ActionMappings actionMap);

        public void DisableMap(ActionMappings actionMap);

        public void BindActionPerformed(int mapId,int actionId, Action<InputAction.CallbackContext> action);

        public void BindActionCancelled(int mapId,int actionId, Action<InputAction.CallbackContext> action);

        public void UnbindActionPerformed(int mapId,int actionId, Action<InputAction.CallbackContext> action);

        public void UnbindActionCancelled(int mapId,int actionId, Action<InputAction.CallbackContext> action);
    }
}
