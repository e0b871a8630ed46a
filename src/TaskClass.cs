using System;

/**
 * one habit and its tower
 */
[Serializable]
public class TaskClass {

    public string taskName;
    //0 Urban, 1 Medieval, 2 Japanese, 3 Monster
    public int towerType;
    public string dateCreated;
    public int activeStreak;
    public int longestStreak;
    public int currentTowerLength;
    public bool checkedTask;
    public DateTime checkedDate;
    public bool panelCanDisplay;
    //tower index of the block each resident lives on, 0 while locked
    public int[] unlockedChars = new int[8];
    //calendar marks of the days of calendarMonth
    public int[] calendar = new int[31];
    public DateTime calendarMonth;

    public void setLongestStreak () {
        if (activeStreak > longestStreak) {
            longestStreak = activeStreak;
        }
    }

    //the first locked resident moves into the block just added
    public void characterManager () {
        int i = Array.IndexOf (unlockedChars, 0);
        if (i >= 0) {
            unlockedChars[i] = currentTowerLength;
        }
    }
}
