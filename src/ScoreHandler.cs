/*
 * Raises the PlayerPrefs Score by 10 or 100 per call, and stores under Residents a count of
 * moved-in residents over every saved task, which GetNumUnlockedCharacters reads back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ScoreHandler : MonoBehaviour {

    public void addDailyScore () {
        PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 10);
    }

    public void addResidentScore () {
        PlayerPrefs.SetInt ("Score", PlayerPrefs.GetInt ("Score") + 100);
    }

    //counts the residents moved in across all tasks
    public void SetNumUnlockedCharacters () {
        int count = 0;
        foreach (TaskClass task in TaskManager.data.GetValue<List<TaskClass>> ("tasksList")) {
            foreach (int block in task.unlockedChars) {
                // An entry above 0 is the block a resident lives on.
                if (block > 0) {
                    count++;
                }
            }
        }
        PlayerPrefs.SetInt ("Residents", count);
    }

    public int GetNumUnlockedCharacters () {
        return PlayerPrefs.GetInt ("Residents");
    }
}
