// Stand-in for Unity's scene manager (not rebuilt): a scene loads at the end of the frame, laid out by
// the host's scene builder (Runtime.SceneBuilder).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static void LoadScene (string sceneName) => Runtime.sceneToLoad = sceneName;
        public static Scene GetActiveScene () => new Scene { name = Runtime.scene };
    }
}
