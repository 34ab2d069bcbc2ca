// Stand-in for the Unity engine, which can't run here: scene loading. Scenes are not files: the
// host sets the build's scene names and builds each scene's objects in sceneLoaded.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>Stand-in only: the build's scene names by build index.</summary>
        public static string[] scenesInBuild = new string[0];
        public static event Action<Scene> sceneLoaded;
        static Scene active;
        static int? pending;
        static AsyncOperation operation;

        public static Scene GetActiveScene() => active;

        /// <summary>Loads at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => pending = sceneBuildIndex;
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenesInBuild, sceneName));

        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            LoadScene(sceneBuildIndex);
            return operation = new AsyncOperation();
        }

        internal static void LoadPending()
        {
            if (pending is not int index)
                return;
            pending = null;
            Engine.Clear();
            active = new Scene { name = scenesInBuild[index], buildIndex = index };
            if (operation != null)
                operation.isDone = true;
            operation = null;
            sceneLoaded?.Invoke(active);
        }
    }
}

namespace UnityEngine.UI
{
    // The scripts import this namespace but use none of its types; a namespace needs one to exist.
    class Empty { }
}
