using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using MaterialUI;

public class newTaskInfoTracker : MonoBehaviour
{
    /// <summary>
    /// Static, so makeTask reads whatever the latest typing and tower choice left here.
    /// </summary>
    public static string inputedname;
    public GameObject towerSelect;
    public static int inputedType;
    public InputField field;
    public GameObject newHabitbutton;
    bool towerWasSelected;

    //sets the button back to default
    void OnEnable () {
        // Runs each time the panel is enabled, so the button stays off until a new name and tower
        // are both chosen.
        towerWasSelected = false;
        activateHabitButton();
    }

    //creates habit, redirects back to task page
    public void makeTask(){
        // A banned word in the name makes no task.
        if(field.GetComponent<profanityFilter>().checkwords()){
            ToastManager.Show("That name is not allowed", 2.0f
            ,colorConverter.HexToColor ("FFFFFF", 255), colorConverter.HexToColor ("2196F3", 255), 14, null);
            return;
        }
        TaskManager.createTask(inputedname, inputedType);
        // The task is created before the scene changes. The scene name must exist in the build.
        SceneManager.LoadScene("tasksList");
    }

    //everytime something is typed it sets that text to the field ^^^
    public void setInputedName(){
        inputedname = field.text;
        activateHabitButton();
    }

    //highlights the newHabit Button to show you you are able to make your new habit
    void activateHabitButton(){
        // Both a non-empty name and a chosen tower are needed, so typing alone never enables the
        // button, and clearing the name turns it back off.
        if(field.text != string.Empty && towerWasSelected == true)
        {
            Color primaryToSet;
            if(PlayerPrefs.GetInt("DefaultColor") == 1)
            {
                primaryToSet = ColorHandler.darkColor;
            }
            else{
                primaryToSet = ColorHandler.defaultColor;
            }
            newHabitbutton.GetComponent<Button>().enabled = true;
            newHabitbutton.transform.GetChild(0).GetComponent<Image>().color = primaryToSet;
            newHabitbutton.GetComponent<MaterialRipple>().enabled = true;
        }
        else{
            newHabitbutton.GetComponent<Button>().enabled = false;
            newHabitbutton.transform.GetChild(0).GetComponent<Image>().color = colorConverter.HexToColor("0000004A", 74);
            newHabitbutton.GetComponent<MaterialRipple>().enabled = false;
        }
    }

    //used to set the tower type so we can create new tasks
    public void setInputedType(int type){
        inputedType = type;
        towerWasSelected = true; 
            // Assumes towerSelect has at least four children, and type must be one of their
            // indices.
            for(int x = 0; x < 4; x++)
            {
                // Every tower is reset to white first, so only the chosen one stays grey.
                towerSelect.transform.GetChild(x).GetComponent<Image>().color = colorConverter.HexToColor("FFFFFFFF", 255);
            }
        towerSelect.transform.GetChild(type).GetComponent<Image>().color = colorConverter.HexToColor("9D9D9DFF", 255);
        activateHabitButton();
    }

    // Update is called once per frame
    void Update () {
        
	}
}
