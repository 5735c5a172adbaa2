/*
 * How a character interacts with rigidbodies: none, kinematic or simulated dynamic.
 */
namespace KinematicCharacterController
{
    public enum RigidbodyInteractionType
    {
        None = 0,
        Kinematic = 1,
        SimulatedDynamic = 2,
    }
}
