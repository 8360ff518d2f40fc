// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement): a load takes effect
// at the end of the frame, from the builder the host registered for that name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestLoad(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = EngineHost.activeScene };
        }
    }
}
