/*
 * Creates UI panels from addressable references and builds a separate gameplay canvas from loaded
 * settings. LoadConfigs must finish before LoadPanel, and SetCanvas must be called before
 * LoadPanel targets the main canvas or before SetCanvasCamera, which writes both canvases. Each
 * loaded panel reports its type to _disposedPanels when its GameObject is destroyed, and Dispose
 * releases both loaded configs.
 */
using System;
using Code.Infrastructure.Utils;
using Cysharp.Threading.Tasks;
using R3;
using R3.Triggers;
using UnityEngine;
using UnityEngine.UI;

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

        public void SetCanvasCamera(UnityEngine.Camera camera)
        {
            Canvas.worldCamera = camera;
            GameplayCanvas.worldCamera = camera;
        }

        public async UniTask<UIPanel> LoadPanel(UIPanelType panelType, bool gameplayCanvas, Transform parent = null)
        {
            var config = _panelsConfig.Config;
            // An explicit parent wins; otherwise the flag picks the gameplay canvas or the canvas
            // given to SetCanvas.
            var panel = await _gameObjectFactory.CreateGameObject(config.GetReference(panelType), parent != null ? parent : (gameplayCanvas ? GameplayCanvas.transform : Canvas.transform));
            panel.PanelType = panelType;
            // The panel type is read when the destroy event fires, so a later change to PanelType
            // is what gets reported.
            panel.OnDestroyAsObservable().Subscribe(onNext: _ => _disposedPanels.OnNext(panel.PanelType));

            return panel;
        }

        /// <summary>
        /// Must complete before LoadPanel, which reads the loaded panels config and the gameplay canvas.
        /// </summary>
        public async UniTask LoadConfigs()
        {
            _panelsConfig = new SingleConfig<UIPanelsConfig>();
            await _panelsConfig.LoadConfig();

            _canvasSettings = new SingleConfig<CanvasSettings>();
            var canvasSettings = await _canvasSettings.LoadConfig();
            // This canvas is built in code, so only the settings applied here are set on it.
            var canvas = new GameObject("GameplayCanvas").AddComponent<Canvas>();
            canvas.renderMode = canvasSettings.RenderMode;
            canvas.sortingOrder = canvasSettings.OrderInLayer;
            canvas.planeDistance = canvasSettings.PlaneDistance;
            var scaler = canvas.gameObject.AddComponent<CanvasScaler>();
            scaler.uiScaleMode = canvasSettings.ScaleMode;
            scaler.referenceResolution =
                new Vector2(canvasSettings.ReferenceResolutionX, canvasSettings.ReferenceResolutionY);
            GameplayCanvas = canvas;
        }

        public void Dispose()
        {
            _panelsConfig?.Dispose();
            _canvasSettings?.Dispose();
        }
    }
}
