// Stand-in for the Unity engine: renderers, particles, cameras, canvases, the screen and the device's graphics.
// Nothing is drawn: the components hold what is set on them.
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    /// <summary>
    /// Renderers, canvases and settings only hold what is set on them. ParticleSystem tracks its
    /// play state against Time.time, and the screen and device values are fixed.
    /// </summary>
    public class Renderer : Component
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite { get; set; }
        public Color color { get; set; } = Color.white;
    }

    public class ParticleSystemRenderer : Renderer { }

    // Plays for its duration and until the particles emitted last have lived (startLifetime), in game time, as
    // the engine's does; a looping one plays until it is stopped.
    public class ParticleSystem : Component
    {
        bool playing;
        float startTime;

        public bool isPlaying { get { return playing && (loop || (Time.time - startTime) * playbackSpeed < duration + startLifetime); } }
        public bool loop { get; set; } = true;
        public float duration { get { return 5f; } }
        public float playbackSpeed { get; set; } = 1f;
        public float startLifetime { get; set; } = 5f;
        public float startSpeed { get; set; } = 5f;
        public float emissionRate { get; set; } = 10f;
        public int maxParticles { get; set; } = 1000;
        public void Play() { Play(true); }
        public void Play(bool withChildren) { ForAll(withChildren, p => { if (!p.isPlaying) p.startTime = Time.time; p.playing = true; }); }
        public void Stop() { Stop(true); }
        public void Stop(bool withChildren) { ForAll(withChildren, p => p.playing = false); }
        public bool IsAlive() { return GetComponentsInChildren<ParticleSystem>(true).Any(p => p.isPlaying); }

        void ForAll(bool withChildren, Action<ParticleSystem> action)
        {
            foreach (var p in withChildren ? GetComponentsInChildren<ParticleSystem>(true) : new[] { this }) action(p);
        }
    }

    public class Camera : Behaviour
    {
        // The enabled camera tagged "MainCamera", as in the engine.
        public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }

        public float orthographicSize { get; set; } = 5f;
        public float aspect { get { return (float)Screen.width / Screen.height; } }

        // Orthographic projection centred on the camera.
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            // Camera rotation and any perspective projection are ignored here, while Unity
            // projects through the camera's real view and projection.
            var local = position - transform.position;
            float pixelsPerUnit = Screen.height / (2f * orthographicSize);
            return new Vector3(Screen.width / 2f + local.x * pixelsPerUnit, Screen.height / 2f + local.y * pixelsPerUnit, local.z);
        }
    }

    public sealed class Screen
    {
        /// <summary>
        /// The size is fixed at 1280 by 720 here, while Unity reports the current window or screen
        /// size.
        /// </summary>
        public static int width { get { return 1280; } }
        public static int height { get { return 720; } }
    }

    [RequireComponent(typeof(RectTransform))]
    public sealed class Canvas : Behaviour
    {
        public string sortingLayerName { get; set; } = "Default";
        public int sortingOrder { get; set; }
        /// <summary>
        /// This is empty here, while Unity rebuilds the layout and geometry of every canvas.
        /// </summary>
        public static void ForceUpdateCanvases() { }
    }

    public sealed class CanvasGroup : Component
    {
        public float alpha { get; set; } = 1f;
    }

    public sealed class CanvasRenderer : Component
    {
        Color color = Color.white;

        public void SetColor(Color c) { color = c; }
        public Color GetColor() { return color; }
        public void SetAlpha(float alpha) { color.a = alpha; }
    }

    // The content of an immediate-mode GUI label; nothing draws it.
    public class GUIContent { }

    public interface ICanvasRaycastFilter
    {
        bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
    }

    public enum NPOTSupport { None = 0, Restricted = 1, Full = 2 }

    public sealed class SystemInfo
    {
        public static string deviceName { get { return Environment.MachineName; } }
        // Stable for this machine and user.
        public static string deviceUniqueIdentifier
        {
            get
            {
                using (var md5 = MD5.Create())
                    return string.Concat(md5.ComputeHash(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName)).Select(b => b.ToString("x2")));
            }
        }
        public static string graphicsDeviceName { get { return "Null Device"; } }
        public static int supportedRenderTargetCount { get { return 8; } }
        public static NPOTSupport npotSupport { get { return NPOTSupport.Full; } }
    }

    public static class QualitySettings
    {
        static int level = 2;

        public static string[] names { get { return new[] { "Low", "Medium", "High" }; } }
        public static int masterTextureLimit { get; set; }
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index, bool applyExpensiveChanges) { level = Mathf.Clamp(index, 0, names.Length - 1); }
        public static void IncreaseLevel() { SetQualityLevel(level + 1, false); }
        public static void DecreaseLevel() { SetQualityLevel(level - 1, false); }
    }
}
