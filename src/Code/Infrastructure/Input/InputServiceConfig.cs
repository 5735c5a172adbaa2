/*
 * Config asset holding the Input System action asset; its Config attribute states both false flags
 * explicitly.
 */
using Code.Infrastructure.Generators;
using UnityEngine;
using UnityEngine.InputSystem;

namespace Code.Infrastructure.Input
{
    [Config("Configs/InputService",false,false)]
    [CreateAssetMenu(fileName = "InputService", menuName = "Configs/InputService")]
    public class InputServiceConfig : ScriptableObject
    {
        public InputActionAsset inputActionAsset;
    }
}
