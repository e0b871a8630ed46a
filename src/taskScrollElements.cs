/*
 * Builds one button per saved task under the grid by cloning a template button.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class taskScrollElements : MonoBehaviour
{
    public Button baseTaskElement;
    public Image elementGrid;
    Vector3 normalScale;
    public Text buttonText;

    //sets scale and duplicates tasks
    void Start () {
        normalScale = Vector3.one;
        duplicateTaskElement();
    }

    //duplicates tasks
    void duplicateTaskElement(){
        List<TaskClass> taskList = TaskManager.data.GetValue<List<TaskClass>> ("tasksList");
		for (int i = 0; i < taskList.Count; i++){
            buttonText.text = taskList[i].taskName;
			Button temp = Instantiate (baseTaskElement);
			temp.transform.SetParent (elementGrid.transform);
			// Scale is reset to one after reparenting, so each clone matches the grid's scale
			// instead of keeping its old world size.
			temp.transform.localScale = normalScale;
			// Each clone is switched on, whatever the template's active state.
			temp.gameObject.SetActive (true);
			// Stores the task's list index on the clone, 0 for the first task.
			temp.GetComponent<TaskElementInfo> ().orderNumber = i;
        }
    }

    // Update is called once per frame
    void Update () {
		
	}
}
