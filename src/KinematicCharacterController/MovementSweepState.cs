/*
 * Stages of a movement sweep, from Initial through hits to blocking crease or corner.
 */
namespace KinematicCharacterController
{
    public enum MovementSweepState
    {
        Initial = 0,
        AfterFirstHit = 1,
        FoundBlockingCrease = 2,
        FoundBlockingCorner = 3,
    }
}
