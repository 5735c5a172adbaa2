/*
 * Actions inside the OpenMovement map; Movement is index zero.
 */
namespace Code.Infrastructure.Input
{
    public enum OpenMovementActions
    {
        Movement = 0,
    }
}
