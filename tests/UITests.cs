/*
 * Checks the UI factory taken from the app container. Once a main canvas is set, the factory
 * exposes a gameplay canvas with camera-space and screen-size scaling settings. It places each
 * loaded panel under the gameplay canvas, the main canvas or an explicit parent. It also publishes
 * the type of each panel that is disposed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Code.Game.UI;
using Code.Infrastructure.UI;
using R3;
using Tests.Helpers;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    public class UITests
    {
        [Fact]
        public async Task LoadPanelPutsThePanelOnEachParentAndReportsItsDestruction()
        {
            var container = App.Start();
            // The cast is needed because the canvas setup, gameplay canvas and disposal stream are
            // reached through the concrete type.
            var factory = (UIFactory)container.Resolve<IUIFactory>();
            var mainCanvas = new GameObject("Canvas").AddComponent<Canvas>();
            factory.SetCanvas(mainCanvas);
            var disposed = new List<UIPanelType>();
            // Subscribing before any panel exists lets the list record the later Dispose call.
            factory.DisposedPanels.Subscribe(disposed.Add);

            var gameplayCanvas = factory.GameplayCanvas;
            Assert.Equal(RenderMode.ScreenSpaceCamera, gameplayCanvas.renderMode);
            Assert.Equal(1, gameplayCanvas.sortingOrder);
            Assert.Equal(10, gameplayCanvas.planeDistance);
            var scaler = gameplayCanvas.GetComponent<CanvasScaler>();
            Assert.Equal(CanvasScaler.ScaleMode.ScaleWithScreenSize, scaler.uiScaleMode);
            Assert.Equal(1080, scaler.referenceResolution.y);

            var parent = new GameObject("Parent").transform;
            // The flag selects the gameplay canvas when true and the main canvas when false; a
            // given parent takes precedence even with the flag true.
            var onGameplay = await factory.LoadPanel(UIPanelType.Cleaning, true);
            var onMain = await factory.LoadPanel(UIPanelType.Cleaning, false);
            var underParent = await factory.LoadPanel(UIPanelType.Cleaning, true, parent);
            Assert.IsType<CleaningPanel>(onGameplay);
            Assert.Same(gameplayCanvas.transform, onGameplay.transform.parent);
            Assert.Same(mainCanvas.transform, onMain.transform.parent);
            Assert.Same(parent, underParent.transform.parent);
            Assert.Equal(UIPanelType.Cleaning, onMain.PanelType);

            // Closing only deactivates the panel, so nothing is reported as disposed here.
            await onMain.Close();
            Assert.False(onMain.gameObject.activeSelf);
            var camera = new GameObject("Camera").AddComponent<UnityEngine.Camera>();
            // A camera set after both canvases exist still reaches each of them.
            factory.SetCanvasCamera(camera);
            Assert.Same(camera, mainCanvas.worldCamera);
            Assert.Same(camera, gameplayCanvas.worldCamera);

            onGameplay.Dispose();
            Assert.Equal(new[] { UIPanelType.Cleaning }, disposed);
        }
    }
}
