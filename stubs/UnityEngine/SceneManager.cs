// Stand-in for the Unity engine: SceneManager and Scene (the layouts the host registered); it is not the engine.

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    /// <summary>
    /// A load happens at the end of the frame: what DontDestroyOnLoad kept stays, the rest goes, the layout runs.
    /// </summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Runtime.sceneName };
        }

        public static void LoadScene(string sceneName)
        {
            Request(sceneName, null);
        }

        /// <summary>
        /// The load's operation, or null (the error logged) for a scene that is not there.
        /// </summary>
        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            return Request(sceneName, new AsyncOperation());
        }

        static AsyncOperation Request(string sceneName, AsyncOperation operation)
        {
            if (sceneName == null || !Runtime.layouts.ContainsKey(sceneName))
            {
                Debug.LogError("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
                return null;
            }
            Runtime.pendingScene = sceneName;
            Runtime.pendingOperation = operation;
            return operation;
        }
    }
}
