// A stand-in for the Unity engine (a host, not rebuilt): scenes. No scene files exist, so loading one empties
// the field; the host then builds the new scene's objects.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        static Scene active = new() { name = "", buildIndex = -1 };

        public static Scene GetActiveScene() => active;

        public static void LoadScene(int sceneBuildIndex) => Load(new Scene { name = "", buildIndex = sceneBuildIndex });

        public static void LoadScene(string sceneName) => Load(new Scene { name = sceneName, buildIndex = -1 });

        static void Load(Scene scene)
        {
            foreach (var obj in Engine.objects.ToArray()) Engine.Remove(obj);
            active = scene;
        }
    }
}
