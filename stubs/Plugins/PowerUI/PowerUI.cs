// Stand-in for PowerUI (HTML rendered into the Unity scene) and its Nitro script engine: the page is held, not drawn.
using UnityEngine;

namespace PowerUI
{
    public enum InputMode { None, Screen }

    public enum CameraMode { Perspective, Orthographic }

    public static class UI
    {
        public static InputMode WorldInputMode { get; set; }
        public static CameraMode CameraMode { get; set; }
    }

    public class HtmlDocument
    {
        public string innerHTML { get; set; }
    }

    // An HTML page placed in the world, on its own GameObject.
    public class WorldUI
    {
        public readonly GameObject gameObject;
        public readonly HtmlDocument document = new HtmlDocument();

        public WorldUI(string name) { gameObject = new GameObject(name); }

        public Transform transform { get { return gameObject.transform; } }

        public FilterMode TextFilterMode { get; set; }

        public void SetDimensions(int width, int height) { }

        public void SetResolution(int x, int y) { }
    }
}

namespace Nitro
{
    public class NitroDomainManager { }
}
