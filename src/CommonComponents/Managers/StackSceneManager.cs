using System.Collections.Generic;
using Common.Utilities;
using UnityEngine.SceneManagement;

namespace CommonComponents.Managers
{
    /// <summary>
    /// Keeps the names of the scenes left behind, newest on top, so a screen can return to them.
    /// </summary>
    public class StackSceneManager
    {
        private readonly Stack<string> _sceneStack = new Stack<string>();

        public static StackSceneManager Instance { get { return Singleton<StackSceneManager>.Instance; } }

        public void AddSceneToStack(string sceneName)
        {
            _sceneStack.Push(sceneName);
        }

        /// <summary>
        /// Loads sceneName alone when single, else beside the open scenes; pushCurrentScene first
        /// pushes the active scene's name.
        /// </summary>
        public void LoadScene(string sceneName, bool pushCurrentScene, bool single)
        {
            if (pushCurrentScene) AddSceneToStack(SceneManager.GetActiveScene().name);
            SceneManager.LoadScene(sceneName, single ? LoadSceneMode.Single : LoadSceneMode.Additive);
        }
    }
}
