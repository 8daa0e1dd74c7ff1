/*
 * Wires two buttons that leave the current scene for the inventory or lucky box scene, recording
 * the current scene name with StackSceneManager before loading.
 */
using CommonComponents.Managers;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MenuButtons : MonoBehaviour
{
    [SerializeField]
    Button _btnOpenSceneInventory;
    [SerializeField]
    Button _btnOpenSceneLuckyBox;
    // Start is called before the first frame update
    void Start()
    {
        _btnOpenSceneInventory.onClick.AddListener(OpenSceneInventory); 
        _btnOpenSceneLuckyBox.onClick.AddListener(OpenSceneLuckyBox);
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    private void OpenSceneInventory()
    {
        // Reads the active scene name before the load replaces it; the load itself goes straight
        // through SceneManager rather than through the stack manager.
        StackSceneManager.Instance.AddSceneToStack(SceneManager.GetActiveScene().name);
        SceneManager.LoadScene("Inventory");
    }

    private void OpenSceneLuckyBox()
    {
        StackSceneManager.Instance.AddSceneToStack(SceneManager.GetActiveScene().name);
       SceneManager.LoadScene("LuckySSSSS");
    }
}
