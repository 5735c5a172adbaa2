/*
 * Checks that handlers bound through IInputService to the OpenMovement map's Movement action run
 * only while that map is enabled and stop once unbound. The action is driven directly through the
 * service's private asset, so the test covers binding and map switching, not device input.
 */
using System.Collections.Generic;
using Code.Infrastructure.Input;
using Tests.Helpers;
using UnityEngine;
using UnityEngine.InputSystem;
using Xunit;

namespace Tests
{
    public class InputTests
    {
        [Fact]
        public void BoundHandlersRunOnlyWhileTheMapIsEnabledAndUntilUnbound()
        {
            var input = App.Start().Resolve<IInputService>();
            const int map = (int)ActionMappings.OpenMovement;
            const int movement = (int)OpenMovementActions.Movement;
            var performed = new List<Vector2>();
            var cancelled = 0;
            System.Action<InputAction.CallbackContext> onPerformed = context => performed.Add(context.ReadValue<Vector2>());
            System.Action<InputAction.CallbackContext> onCancelled = _ => cancelled++;
            input.BindActionPerformed(map, movement, onPerformed);
            input.BindActionCancelled(map, movement, onCancelled);
            // The action is reached through the service's private asset field by reflection.
            var action = GetMovement(input);
            Assert.Equal("Movement", action.name);

            // Performed before the map is enabled, so neither handler may run.
            action.Perform(new Vector2(0, 1));
            input.EnableMap(ActionMappings.OpenMovement);
            action.Perform(new Vector2(1, 0));
            action.Cancel();
            input.DisableMap(ActionMappings.OpenMovement);
            // The map is disabled again, so this perform and cancel are ignored.
            action.Perform(new Vector2(0, -1));
            action.Cancel();
            input.EnableMap(ActionMappings.OpenMovement);
            input.UnbindActionPerformed(map, movement, onPerformed);
            input.UnbindActionCancelled(map, movement, onCancelled);
            // The map is enabled but the handlers are unbound, so these reach no handler either.
            action.Perform(new Vector2(-1, 0));
            action.Cancel();

            // Only the (1, 0) perform and one cancel, both from the enabled window, are recorded.
            Assert.Equal(new[] { new Vector2(1, 0) }, performed);
            Assert.Equal(1, cancelled);
        }

        private static InputAction GetMovement(IInputService input)
        {
            var field = typeof(InputService).GetField("_inputActionAsset",
                System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic);
            var asset = (InputActionAsset)field.GetValue(input);
            // Maps and actions are indexed by the enums' int values, so each enum's order must
            // match the asset's.
            return asset.actionMaps[(int)ActionMappings.OpenMovement].actions[(int)OpenMovementActions.Movement];
        }
    }
}
