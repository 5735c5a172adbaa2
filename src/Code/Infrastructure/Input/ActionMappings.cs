/*
 * Action map names passed to IInputService.EnableMap and DisableMap.
 */
namespace Code.Infrastructure.Input
{
    public enum ActionMappings 
    {
        UI = 0,
        OpenMovement = 1,
    }
}
