// Stand-in for the Unity engine: scene loading. No scene files exist here, so a load sets the active
// scene's name and, when Single, ends every object of the scene it leaves.
using System.Linq;

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        private static Scene _activeScene = new Scene { name = "" };

        public static Scene GetActiveScene()
        {
            return _activeScene;
        }

        public static void LoadScene(string sceneName, LoadSceneMode mode = LoadSceneMode.Single)
        {
            if (mode == LoadSceneMode.Additive) return;
            _activeScene = new Scene { name = sceneName };
            foreach (var gameObject in Engine.objects.Where(o => o.transform.parent == null).ToList()) Engine.End(gameObject);
        }
    }
}
