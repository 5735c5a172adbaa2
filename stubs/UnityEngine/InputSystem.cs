// Stand-in for UnityEngine.InputSystem: an actions asset of maps and actions read from its asset
// file. No devices: the host performs and cancels actions through Perform and Cancel.
using System;
using System.Collections.Generic;

namespace UnityEngine.InputSystem
{
    public class InputActionAsset : ScriptableObject
    {
        public List<InputActionMap> actionMaps = new();
    }

    public class InputActionMap
    {
        public string name;
        public List<InputAction> actions = new();

        public bool enabled { get; private set; }

        public void Enable() => SetEnabled(true);

        public void Disable() => SetEnabled(false);

        private void SetEnabled(bool value)
        {
            enabled = value;
            foreach (var action in actions)
                action.enabled = value;
        }
    }

    public class InputAction
    {
        public string name;
        public string expectedControlType;

        public event Action<CallbackContext> performed;
        public event Action<CallbackContext> canceled;

        public bool enabled { get; internal set; }

        /// <summary>
        /// Host input: fires performed with the value while the action's map is enabled.
        /// </summary>
        public void Perform(object value)
        {
            if (enabled)
                performed?.Invoke(new CallbackContext(this, value));
        }

        public void Cancel()
        {
            if (enabled)
                canceled?.Invoke(new CallbackContext(this, null));
        }

        public readonly struct CallbackContext
        {
            private readonly object value;

            internal CallbackContext(InputAction action, object value)
            {
                this.action = action;
                this.value = value;
            }

            public InputAction action { get; }

            public TValue ReadValue<TValue>() where TValue : struct => value is TValue typed ? typed : default;
        }
    }
}
