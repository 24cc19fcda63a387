// Stand-in for the Unity engine's player loop: one frame over the loaded scene's scripts; not Unity's own code.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class PlayerLoop
    {
        //each script's Start runs once before its first Update, then Update once a frame
        public static void Frame()
        {
            List<MonoBehaviour> starting;
            while ((starting = Scripts().FindAll(s => !s.started)).Count > 0)
            {
                foreach (MonoBehaviour script in starting)
                {
                    script.started = true;
                    script.Call("Start");
                }
            }
            foreach (MonoBehaviour script in Scripts())
            {
                script.Call("Update");
            }
            // Input lasts one frame here; Unity reports a held axis every frame.
            Input.axes.Clear();
            Input.anyKeyDown = false;
        }

        private static List<MonoBehaviour> Scripts()
        {
            return SceneManager.objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
        }
    }
}
