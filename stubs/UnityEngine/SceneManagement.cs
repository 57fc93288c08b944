// Stand-in for the Unity engine's scene loading (UnityEngine.SceneManagement). The host sets the build
// list of scene names and builds each scene that loads. Not the real engine.
using System;

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
        public int buildIndex;
    }

    public static class SceneManager
    {
        /// <summary>The scene names in build order, set by the host.</summary>
        public static string[] scenesInBuild = new string[0];

        /// <summary>The host's builder, called once the old scene's objects and coroutines are gone.</summary>
        public static Action<Scene> sceneLoaded;
        static Scene active;

        public static Scene GetActiveScene() => active;
        public static void LoadScene(string sceneName) => LoadScene(Array.IndexOf(scenesInBuild, sceneName));

        public static void LoadScene(int sceneBuildIndex)
        {
            Engine.Unload();
            active = new Scene { name = scenesInBuild[sceneBuildIndex], buildIndex = sceneBuildIndex };
            sceneLoaded?.Invoke(active);
        }
    }
}
