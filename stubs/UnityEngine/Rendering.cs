// Stand-in for UnityEngine.Rendering's post-processing Volume: a component with no rendering.
namespace UnityEngine.Rendering
{
    public class Volume : Behaviour
    {
        public bool isGlobal;
        public float priority;
    }
}
