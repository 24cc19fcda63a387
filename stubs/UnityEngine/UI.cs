// Stand-in for the Unity engine's UnityEngine.UI controls: each holds the value that is shown.
namespace UnityEngine.UI
{
    public class Slider : Component
    {
        /// <summary>
        /// Not clamped to a range here, unlike Unity's Slider.
        /// </summary>
        public float value;
    }

    public class Dropdown : Component
    {
        public int value;
    }
}
