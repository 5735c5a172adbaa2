// Stand-in for UnityEngine.UI's CanvasScaler: its settings only, no layout.
namespace UnityEngine.UI
{
    public class CanvasScaler : Behaviour
    {
        public enum ScaleMode
        {
            ConstantPixelSize = 0,
            ScaleWithScreenSize = 1,
            ConstantPhysicalSize = 2,
        }

        public ScaleMode uiScaleMode;
        public Vector2 referenceResolution;
    }
}
