// Stand-in for Unity's scene manager: a scene is its name; EngineHost holds its objects and raises
// sceneLoaded so the host can make the new scene's objects. Not the Unity engine.
using UnityEngine.Events;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode
    {
        Single = 0,
        Additive = 1
    }

    public struct Scene
    {
        public string name { get; }

        internal Scene(string name)
        {
            this.name = name;
        }
    }

    public static class SceneManager
    {
        public static event UnityAction<Scene, LoadSceneMode> sceneLoaded;

        public static Scene GetActiveScene() => new Scene(EngineHost.sceneName);

        /// <summary>
        /// At the end of the frame the scene takes the name, every root object not kept by
        /// DontDestroyOnLoad is destroyed, then sceneLoaded is raised.
        /// </summary>
        public static void LoadScene(string sceneName) => EngineHost.pendingScene = sceneName;

        internal static void RaiseLoaded(Scene scene) => sceneLoaded?.Invoke(scene, LoadSceneMode.Single);
    }
}
