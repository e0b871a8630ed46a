/*
 * Shows the current task's name, its active streak and the unlocked-character count. It also shows
 * the hub, menu and calendar buttons only while the camera is near the top block. Start fills the
 * texts once, and Update re-checks the camera every frame.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class hubActivator : MonoBehaviour {

    towerBuilder towerBuild;
    public CharacterSelector_2D_Crossy characterSelect2d;
    public GameObject characterSelect;
    public GameObject hub;
    public GameObject menuButton;
    public GameObject calanderButton;
    public Text residentsHub;
    public float num;
    public Text taskName;
    public Text currentActiveStreak;
    ScoreHandler scorehandle;

    void Start () {
        // scorehandle must be found before setHubInfo runs, because setHubInfo reads the character
        // count from it.
        scorehandle = GameObject.Find ("Handler").GetComponent<ScoreHandler> ();
        setHubInfo ();
    }

    //getters for all buttons in hub menu
    public void setHubInfo () {
        towerBuild = GameObject.Find ("Handler").GetComponent<towerBuilder> ();
        taskName.text = TaskManager.data.GetValue<List<TaskClass>> ("tasksList") [TaskManager.currentTask].taskName;
        currentActiveStreak.text = TaskManager.data.GetValue<List<TaskClass>> ("tasksList") [TaskManager.currentTask].activeStreak.ToString ();
        residentsHub.text = scorehandle.GetNumUnlockedCharacters ().ToString ();
    }

    //stops rendering menu bar and other buttons
    void Update () {
        // The buttons are visible when the camera's y is at least the top block's y minus num.
        // With the top block at 10 and num at 2, they show from camera y 8 upward.
        if (Camera.main.transform.position.y >= towerBuild.topBlock.transform.position.y - num) {
            hub.SetActive (true);
            menuButton.SetActive (true);
            calanderButton.SetActive (true);
        } else {
            hub.SetActive (false);
            menuButton.SetActive (false);
            calanderButton.SetActive (false);
        }
    }
}
