// Stand-in for the Unity engine: UnityEngine.SceneManagement. There are no scene files: the one scene is the set
// of objects the code builds, and loading a scene only makes it the active one by name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        static Scene active = new Scene { name = "Main" };

        public static Scene GetActiveScene() { return active; }
        public static void LoadScene(string sceneName) { active = new Scene { name = sceneName }; }
    }
}
