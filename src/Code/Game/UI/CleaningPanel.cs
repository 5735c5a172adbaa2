using System.Threading;
using Code.Infrastructure.UI;
using Cysharp.Threading.Tasks;

namespace Code.Game.UI
{
    /// <summary>
    /// Panel of UIPanelType.Cleaning; opening shows it and closing hides it.
    /// </summary>
    public class CleaningPanel : UIPanel
    {
        public override UniTask Open(CancellationToken cts = default)
        {
            gameObject.SetActive(true);
            return UniTask.CompletedTask;
        }

        public override UniTask Close(CancellationToken cts = default)
        {
            gameObject.SetActive(false);
            return UniTask.CompletedTask;
        }
    }
}
