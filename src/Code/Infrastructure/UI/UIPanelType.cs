/*
 * Panel keys used by UIPanelSettings and IUIFactory.LoadPanel.
 */
namespace Code.Infrastructure.UI
{
    public enum UIPanelType
    {
        Cleaning = 0,
    }
}
