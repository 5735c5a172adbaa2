/*
 * Camera state keys; each shown camera state returns one from MyState.
 */
namespace Code.Infrastructure.Camera
{
    public enum CameraMode
    {
        None = 0,
        OpenMovement = 1,
        LocationTransition = 2,
    }
}
