using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/**
 * keeps the tasks, checks the current one each day and resets it after its tower blew up
 */
public class TaskManager : MonoBehaviour {

    public static SaveData data = new SaveData ("tasks.json");
    public static SaveData pdata = new SaveData ("buys.json");
    public static int currentTask;
    public GameObject resetPanel;
    //one a day
    public Image[] calendarFields;

    static TaskClass task { get { return data.GetValue<List<TaskClass>> ("tasksList")[currentTask]; } }

    public static void createTask (string name, int type) {
        data.GetValue<List<TaskClass>> ("tasksList").Add (new TaskClass { taskName = name, towerType = type, dateCreated = DateTime.Today.ToShortDateString () });
        data.Save ();
        //once a habit exists the tutorial is behind the user
        PlayerPrefs.SetInt ("Tutorial", 1);
    }

    public void dailyCheck () {
        //checked on an earlier day, so today's block can be added
        if (task.checkedDate < DateTime.Today) {
            task.checkedTask = false;
        }
        //a whole day went by unchecked
        if (task.checkedDate < DateTime.Today.AddDays (-1) && task.currentTowerLength > 0) {
            resetPanel.SetActive (true);
        }
        data.Save ();
    }

    public void deactivateResetPanel () {
        resetPanel.SetActive (false);
    }

    //the tower blew up: the task starts over
    public void resetTask () {
        task.currentTowerLength = 0;
        task.activeStreak = 0;
        task.unlockedChars = new int[8];
        task.checkedTask = false;
        data.Save ();
        SceneManager.LoadScene ("tower");
    }

    //marks today in this month's calendar and colours the day fields
    public void setCalendarFields (bool clear, int mark) {
        DateTime month = new DateTime (DateTime.Today.Year, DateTime.Today.Month, 1);
        if (clear || task.calendarMonth != month) {
            task.calendar = new int[31];
            task.calendarMonth = month;
        }
        task.calendar[DateTime.Today.Day - 1] = mark;
        for (int i = 0; i < calendarFields.Length; i++) {
            calendarFields[i].color = task.calendar[i] > 0 ? ColorHandler.defaultColor : Color.white;
        }
    }

    //a theme button's way to towerBuilder.switchTower
    public void setTowerType (int type) {
        task.towerType = type;
        data.Save ();
        GetComponent<towerBuilder> ().switchTower (type, task.currentTowerLength);
    }
}
