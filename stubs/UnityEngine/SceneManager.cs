// Stand-in for the Unity engine: SceneManager and Scene (the layouts the host registered); it is not the engine.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }

    }

    /// <summary>
    /// A load happens at the end of the frame: what DontDestroyOnLoad kept stays, the rest goes, the layout runs.
    /// </summary>
    public static class SceneManager
    {
        public static Scene GetActiveScene()
        {
            return new Scene { name = Runtime.sceneName, buildIndex = Runtime.sceneOrder.IndexOf(Runtime.sceneName) };
        }

        public static void LoadScene(string sceneName)
        {
            Request(sceneName, null);
        }

        public static void LoadScene(int sceneBuildIndex)
        {
            Request(NameOf(sceneBuildIndex), null);
        }

        public static AsyncOperation LoadSceneAsync(string sceneName)
        {
            AsyncOperation operation = new AsyncOperation();
            Request(sceneName, operation);
            return operation;
        }

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            return LoadSceneAsync(NameOf(sceneBuildIndex));
        }

        static string NameOf(int index)
        {
            if (index < 0 || index >= Runtime.sceneOrder.Count)
            {
                throw new ArgumentException("Scene with build index " + index + " couldn't be loaded because it has not been added to the build settings.");
            }
            return Runtime.sceneOrder[index];
        }

        static void Request(string sceneName, AsyncOperation operation)
        {
            if (sceneName == null || !Runtime.layouts.ContainsKey(sceneName))
            {
                throw new ArgumentException("Scene '" + sceneName + "' couldn't be loaded because it has not been added to the build settings or the AssetBundle has not been loaded.");
            }
            Runtime.pendingScene = sceneName;
            Runtime.pendingOperation = operation;
        }
    }
}
