/*
 * Exposes two canvases and loads a panel by UIPanelType. The gameplayCanvas flag picks the target
 * canvas, and the parent Transform is optional.
 */
using Cysharp.Threading.Tasks;
using UnityEngine;

namespace Code.Infrastructure.UI
{
    public interface IUIFactory
    {
        public Canvas GameplayCanvas { get; }

        public Canvas Canvas { get; }

        public UniTask<UIPanel> LoadPanel(UIPanelType panelType, bool gameplayCanvas, Transform parent = null);
    }
}
