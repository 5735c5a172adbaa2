// Stand-in for UnityEngine.SceneManagement: scenes are names with a loaded flag; loading one in
// Single mode unloads the others. Engine scenes have no content here.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1,
    }

    public struct Scene
    {
        internal int handle;

        public string name { get; internal set; }
        public bool isLoaded => SceneManager.LoadedScenes.Contains(this);
    }

    public static class SceneManager
    {
        internal static readonly List<Scene> LoadedScenes = new();
        private static int lastHandle;
        private static Scene activeScene;

        public static Scene GetActiveScene() => activeScene;

        public static bool SetActiveScene(Scene scene)
        {
            if (!scene.isLoaded)
                return false;
            activeScene = scene;
            return true;
        }

        internal static Scene Load(string name, LoadSceneMode mode)
        {
            if (mode == LoadSceneMode.Single)
                LoadedScenes.Clear();
            var scene = new Scene { handle = ++lastHandle, name = name };
            LoadedScenes.Add(scene);
            if (mode == LoadSceneMode.Single || !activeScene.isLoaded)
                activeScene = scene;
            return scene;
        }

        /// <summary>
        /// This may empty the list and leave a default scene active, unlike Unity, which refuses to
        /// unload the last loaded scene.
        /// </summary>
        internal static void Unload(Scene scene)
        {
            LoadedScenes.RemoveAll(s => s.handle == scene.handle);
            if (activeScene.handle == scene.handle)
                activeScene = LoadedScenes.FirstOrDefault();
        }
    }
}
