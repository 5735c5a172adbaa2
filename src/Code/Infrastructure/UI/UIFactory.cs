using System;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using R3;
using R3.Triggers;
using UnityEngine;

namespace Code.Infrastructure.UI
{
    public partial class UIFactory : IDisposable, IUIFactory, IUIFactoryInitializer
    {
        public Canvas GameplayCanvas { get; private set; }
        public Canvas Canvas { get; private set; }

        public void SetCanvas(Canvas canvas)
        {
            Canvas = canvas;
        }

        public void SetCanvasCamera(Camera camera)
        {
            // Both canvases must be set before this call, and both receive the same camera.
            Canvas.worldCamera = camera;
            GameplayCanvas.worldCamera = camera;
        }

        public async UniTask<UIPanel> LoadPanel(UIPanelType panelType, bool gameplayCanvas, Transform parent = null)
        {
            var config = _panelsConfig.Config;
            // An explicit parent wins; otherwise gameplayCanvas chooses GameplayCanvas or Canvas
            // as the parent.
            var panel = await _gameObjectFactory.CreateGameObject(config.GetReference(panelType), parent != null ? parent : (gameplayCanvas ? GameplayCanvas.transform : Canvas.transform));
            // Whenever the panel's GameObject is destroyed, by any code, its PanelType is pushed
            // to _disposedPanels.
            panel.OnDestroyAsObservable().Subscribe(onNext: _ => _disposedPanels.OnNext(panel.PanelType));

            return panel;
        }

        /// <summary>
        /// Must complete before LoadPanel, which reads the loaded panels config.
        /// </summary>
        public async UniTask LoadConfigs()
        {
            _panelsConfig = new SingleConfig<UIPanelsConfig>();
            await _panelsConfig.LoadConfig();
        }

        public void Dispose()
        {
            _panelsConfig?.Dispose();
        }
    }
}
