/*
 * States the app state machine can enter; StartApp switches to Testing.
 */
namespace Code.Infrastructure.App
{
    public enum AppStates
    {
        Testing
    }
}
