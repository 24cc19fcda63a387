// Stand-in for the Unity engine's UnityEngine.SceneManagement: the loaded scene's objects, not Unity's own code.
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();

        public static void LoadScene(string sceneName)
        {
            objects.Clear();
        }
    }
}
