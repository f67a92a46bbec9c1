// Stands in for Unity's UnityEngine.SceneManagement: loading a scene makes it the active one, with a
// new handle at each load; the host sees the change and sets the scene up, as Unity does at the end of the frame.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; }
        public int handle { get; }

        public Scene(string name, int handle)
        {
            this.name = name;
            this.handle = handle;
        }
    }

    public static class SceneManager
    {
        static Scene active;

        public static void LoadScene(string sceneName)
        {
            active = new Scene(sceneName, active.handle + 1);
        }

        public static Scene GetActiveScene() => active;
    }
}
