// Stand-in for the Unity engine's UnityEngine.SceneManagement: the loaded scene's objects and the
// scenes that can be loaded by name, each built by what the host registered for it; not Unity's own code.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static Scene activeScene;

        public static Scene GetActiveScene()
        {
            return activeScene;
        }

        /// <summary>
        /// Loads at once here; Unity finishes loading in the next frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            objects.Clear();
            activeScene = new Scene { name = sceneName };
            scenes[sceneName]();
        }
    }
}
