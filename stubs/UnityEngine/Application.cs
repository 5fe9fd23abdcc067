// Stand-in for the Unity engine: Application (quit, paths, platform and the log events).
using System;
using System.IO;
using System.Threading;

namespace UnityEngine
{
    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13, LinuxEditor = 16, WebGLPlayer = 17 }
    public enum NetworkReachability { NotReachable = 0, ReachableViaCarrierDataNetwork = 1, ReachableViaLocalAreaNetwork = 2 }

    public sealed class Application
    {
        public delegate void LogCallback(string condition, string stackTrace, LogType type);

        static readonly Thread mainThread = Thread.CurrentThread;
        static string persistent;

        public static event LogCallback logMessageReceived;
        public static event LogCallback logMessageReceivedThreaded;

        internal static void Send(string condition, string stackTrace, LogType type)
        {
            var threaded = logMessageReceivedThreaded;
            if (threaded != null) threaded(condition, stackTrace, type);
            var main = logMessageReceived;
            if (main != null && Thread.CurrentThread == mainThread) main(condition, stackTrace, type);
        }

        /// <summary>
        /// isEditor, isPlaying, platform, internetReachability, version and the identifiers below
        /// are fixed values in this stub, whereas Unity reports the real runtime, build and network
        /// state.
        /// </summary>
        public static bool isEditor { get { return false; } }
        public static bool isPlaying { get { return true; } }
        public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
        public static NetworkReachability internetReachability { get { return NetworkReachability.ReachableViaLocalAreaNetwork; } }
        public static string version { get { return "1.0"; } }
        public static string bundleIdentifier { get { return "com.game"; } }
        public static string identifier { get { return bundleIdentifier; } }
        public static SystemLanguage systemLanguage { get { return SystemLanguage.English; } }

        // The folder that holds Resources/ (copied beside the program by the build).
        public static string dataPath { get { return AppContext.BaseDirectory.TrimEnd('/', '\\'); } }

        // A writable folder; GAME_PERSISTENT_DATA sets it, else one under the system's temp folder.
        public static string persistentDataPath
        {
            get
            {
                if (persistent == null)
                {
                    persistent = Environment.GetEnvironmentVariable("GAME_PERSISTENT_DATA") ?? Path.Combine(Path.GetTempPath(), "game-persistent");
                    Directory.CreateDirectory(persistent);
                }
                return persistent;
            }
            set { persistent = value; Directory.CreateDirectory(value); }
        }
        public static string temporaryCachePath { get { return Directory.CreateDirectory(Path.Combine(persistentDataPath, "cache")).FullName; } }

        /// <summary>
        /// Unity's Quit closes the player, but this stub only sets a flag, and OpenURL only logs
        /// the address instead of opening it.
        /// </summary>
        public static void Quit() { Loop.QuitRequested = true; }
        public static void OpenURL(string url) { Debug.Log("OpenURL: " + url); }
    }

    public enum SystemLanguage { English = 10, Russian = 30, Unknown = 42 }
}
