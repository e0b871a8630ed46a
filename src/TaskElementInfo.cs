using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/**
 * a task's button in the task list: a tap opens its tower
 */
public class TaskElementInfo : MonoBehaviour {

    public int orderNumber;

    void Start () {
        GetComponent<Button> ().onClick.AddListener (openTower);
    }

    void openTower () {
        TaskManager.currentTask = orderNumber;
        SceneManager.LoadScene ("tower");
    }
}
