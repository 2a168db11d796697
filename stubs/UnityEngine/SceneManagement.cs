// Stand-in for Unity's UnityEngine.SceneManagement (the engine is not rebuilt): LoadScene/LoadSceneAsync queue
// a load that the engine loop does at the start of the next frame (Single ends the objects not kept across
// loads; the scene is built from AssetTable.Scenes); GetActiveScene().name.
namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single = 0, Additive = 1 }

    public struct Scene
    {
        internal string m_Name;
        public string name { get { return m_Name ?? string.Empty; } }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) { LoadScene(sceneName, LoadSceneMode.Single); }
        public static void LoadScene(string sceneName, LoadSceneMode mode) { EngineCore.RequestScene(sceneName, mode == LoadSceneMode.Additive); }
        public static AsyncOperation LoadSceneAsync(string sceneName) { return LoadSceneAsync(sceneName, LoadSceneMode.Single); }
        public static AsyncOperation LoadSceneAsync(string sceneName, LoadSceneMode mode) { return EngineCore.RequestScene(sceneName, mode == LoadSceneMode.Additive); }
        public static Scene GetActiveScene() { return new Scene { m_Name = EngineCore.s_ActiveScene }; }
    }
}
