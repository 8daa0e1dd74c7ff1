/*
 * Moves from the home scene to one of five other scenes; each method hands a fixed scene name and
 * the same two true flags to the shared StackSceneManager instance, which does the load.
 */
using CommonComponents.Managers;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace HomeScene
{
    public class HomeSceneManager : MonoBehaviour
    {
        void GotoInventoryScene()
        {
            StackSceneManager.Instance.LoadScene("Inventory", true, true);
        }

        void GotoMapScene()
        {
            StackSceneManager.Instance.LoadScene("MapsScene", true, true);
        }

        void GotoLuckyScene()
        {
            StackSceneManager.Instance.LoadScene("LuckySSSSS", true, true);
        }

        void GotoCreepScene()
        {
            StackSceneManager.Instance.LoadScene("CreepScrene", true, true);
        }

        void GotoCraftScene()
        {
            // Same call as the other methods, only with the namespace written out.
            CommonComponents.Managers.StackSceneManager.Instance.LoadScene("CraftSystem", true,true);
        }
    }
}
