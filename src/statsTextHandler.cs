/*
 * Fills three labels once at start with the current task's creation date, longest streak and
 * active streak. It reads them from the saved task list at index TaskManager.currentTask.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class statsTextHandler : MonoBehaviour {

    public Text longestStreak;
    public Text startedDate;
    public Text currentActiveStreak;

    void Start () {
        startedDate.text = "Started: " + TaskManager.data.GetValue<List<TaskClass>>("tasksList")[TaskManager.currentTask].dateCreated;
        longestStreak.text = "Longest Streak: " + TaskManager.data.GetValue<List<TaskClass>>("tasksList")[TaskManager.currentTask].longestStreak;
        currentActiveStreak.text = "Streak: " + TaskManager.data.GetValue<List<TaskClass>>("tasksList")[TaskManager.currentTask].activeStreak.ToString();
    }

    void Update () {

    }
}
