using Code.Infrastructure.AssetManagement;
using Code.Infrastructure.Utils;
using R3;
using Reflex.Attributes;

namespace Code.Infrastructure.UI
{
    public partial class UIFactory
    {
        [Inject] private IGameObjectFactory<UIPanel> _gameObjectFactory;
        private SingleConfig<UIPanelsConfig> _panelsConfig;
        private SingleConfig<CanvasSettings> _canvasSettings;
        private readonly Subject<UIPanelType> _disposedPanels = new();

        /// <summary>
        /// Pushes the type of each loaded panel whose GameObject is destroyed.
        /// </summary>
        public Observable<UIPanelType> DisposedPanels => _disposedPanels;
    }
}
