/*
 * Supplies a goal position and rotation for a time step through out parameters.
 */
using UnityEngine;

namespace KinematicCharacterController
{
    public interface IMoverController
    {
        public void UpdateMovement(out Vector3 goalPosition, out Quaternion goalRotation, float deltaTime);
    }
}
