// Stand-in for the Unity engine's Camera, Input, Rigidbody2D, Animator and Collider2D:
// they hold the values the scripts set and read; nothing is rendered, moved or collided.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize;

        public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
    }

    public static class Input
    {
        //the values of the current frame, set by the host that feeds the input
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static bool anyKeyDown { get; set; }

        public static float GetAxis(string axisName)
        {
            return axes.TryGetValue(axisName, out float value) ? value : 0;
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    public class Animator : Component
    {
        //made at the first SetFloat, so that a copy of a prefab never shares the prefab's values
        private Dictionary<string, float> floats;

        public void SetFloat(string name, float value)
        {
            (floats ??= new Dictionary<string, float>())[name] = value;
        }

        public float GetFloat(string name)
        {
            return floats != null && floats.TryGetValue(name, out float value) ? value : 0;
        }
    }

    public class Collider2D : Component
    {
    }
}
