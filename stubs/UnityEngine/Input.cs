// Stand-in for the Unity engine: Input. There is no keyboard, mouse or touch screen: nothing is ever pressed.
namespace UnityEngine
{
    public enum KeyCode { None = 0, Escape = 27, Plus = 43, Minus = 45, Alpha0 = 48, Alpha1 = 49, Alpha2 = 50, Alpha3 = 51, LeftControl = 306 }
    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 position { get; set; }
        public TouchPhase phase { get; set; }
    }

    public sealed class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;
        public static Touch[] touches { get { return new Touch[0]; } }
        public static int touchCount { get { return 0; } }
        public static Vector3 mousePosition { get { return Vector3.zero; } }
        public static bool GetKey(KeyCode key) { return false; }
        public static bool GetKeyDown(KeyCode key) { return false; }
        public static bool GetMouseButton(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
    }
}

namespace UnityEngine
{
    public struct LayerMask
    {
        static readonly string[] builtIn = { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI" };
        /// <summary>
        /// Only the built-in layer names are found, so a user layer set up in a project gives -1
        /// here, while Unity gives its index.
        /// </summary>
        public static int NameToLayer(string layerName) { return System.Array.IndexOf(builtIn, layerName); }
    }
}
