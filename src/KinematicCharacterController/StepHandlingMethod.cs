/*
 * Step handling options for a character: None, Standard or Extra.
 */
namespace KinematicCharacterController
{
    public enum StepHandlingMethod
    {
        None = 0,
        Standard = 1,
        Extra = 2,
    }
}
