using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

//plays the game through the host's commands, as a person does
public class GameTests {

    StringWriter output = new StringWriter ();
    static readonly string[] themes = { "Urban", "Medieval", "Japanese", "Monster" };

    //a new phone: no saved data, the app started
    public GameTests () {
        Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory ().FullName);
        Console.SetOut (output);
        restart ();
    }

    //the app started again, its data read from the files
    void restart () {
        TaskManager.data = new SaveData ("tasks.json");
        TaskManager.pdata = new SaveData ("buys.json");
        Host.start ();
    }

    void play (params string[] lines) {
        foreach (string line in lines) {
            Host.command (line);
        }
    }

    static TaskClass task { get { return TaskManager.data.GetValue<List<TaskClass>> ("tasksList")[0]; } }

    static string text (string name) {
        return GameObject.Find (name).GetComponent<Text> ().text;
    }

    static string sprite (GameObject o) {
        return o.GetComponent<SpriteRenderer> ().sprite.name;
    }

    static List<GameObject> blocks () {
        return Engine.objects.Where (o => o.name == "baseBuildingBlock(Clone)" && o.activeInHierarchy).OrderBy (o => o.transform.position.y).ToList ();
    }

    //a habit made and saved with a tower of the given length, checked on the given day
    void habit (string theme, int length, DateTime checkedDate) {
        play ("scene newTask", "type name Run", "click " + theme, "click newHabit");
        task.currentTowerLength = length;
        task.checkedDate = checkedDate;
        TaskManager.data.Save ();
    }

    [Fact]
    public void tutorialSwipesBetweenItsScreensAndIsSkippedOnceAHabitExists () {
        play ("swipe right", "swipe right");
        Assert.NotNull (GameObject.Find ("tutorial3"));
        play ("swipe left");
        Assert.NotNull (GameObject.Find ("tutorial2"));
        play ("swipe right", "swipe right", "swipe right");
        Assert.NotNull (GameObject.Find ("tutorial1"));

        habit ("Urban", 0, DateTime.MinValue);
        restart ();
        Assert.Null (GameObject.Find ("tutorial1"));
        Assert.Equal ("Run", text ("label"));
    }

    [Fact]
    public void habitButtonWakesOnlyWithANameAndATowerAndABannedNameMakesNone () {
        play ("scene newTask", "type name Run", "click newHabit");
        Assert.NotNull (GameObject.Find ("newHabit"));
        play ("type name What the fuck", "click Japanese", "click newHabit");
        Assert.Contains ("toast: That name is not allowed", output.ToString ());
        Assert.Empty (TaskManager.data.GetValue<List<TaskClass>> ("tasksList"));
        play ("type name Run", "click newHabit", "click Run");
        Assert.Equal ("Japanese/Japanese_bottom", sprite (GameObject.Find ("blankBlock")));
        Assert.Equal ("Run", text ("taskName"));
    }

    [Fact]
    public void checkOffDropsABlockOncePerDayAndAResidentShowsAfterTheLanding () {
        UnityEngine.Random.InitState (8);
        habit ("Urban", 0, DateTime.MinValue);
        play ("click Run", "click check", "wait 1.5", "click check", "wait 1.5");
        Assert.Single (blocks ());
        Assert.Equal (.85f, blocks ()[0].transform.position.y, 2);
        Assert.Equal ("1", text ("streak"));
        Assert.Equal ("10", text ("score"));
        Assert.Null (GameObject.Find ("residentDisplay"));
        Assert.Equal (ColorHandler.defaultColor, GameObject.Find ("day" + DateTime.Today.Day).GetComponent<Image> ().color);

        //the next day, with last month's marks
        task.checkedDate = DateTime.Today.AddDays (-1);
        task.calendarMonth = DateTime.Today.AddMonths (-1);
        task.calendar = Enumerable.Repeat (1, 31).ToArray ();
        play ("scene tower");
        Assert.Null (GameObject.Find ("resetPanel"));
        play ("click check", "wait 1.5");
        Assert.Equal (2, blocks ().Count);
        Assert.Equal (1.7f, blocks ()[1].transform.position.y, 2);
        Assert.Equal ("2", text ("streak"));
        Assert.Equal ("120", text ("score"));
        Assert.Equal ("1", text ("residents"));
        Assert.Equal (1, GameObject.Find ("residentDisplay").GetComponent<Image> ().canvasRenderer.GetAlpha ());
        Assert.True (GameObject.Find ("AudioHandler").GetComponent<AudioSource> ().isPlaying);
        Assert.Equal (GameObject.Find ("topBlock(Clone)").transform.position.y, Camera.main.transform.position.y);
        Assert.Equal (1, task.calendar.Sum ());

        restart ();
        Assert.Equal (2, task.longestStreak);
    }

    [Fact]
    public void themeScreenRebuildsTheTowerOnItsBaseWithMatchingShadows () {
        habit ("Urban", 3, DateTime.Today);
        play ("click Run");
        foreach (string theme in themes) {
            play ("click menu", "click " + theme);
            Assert.Equal (theme + "/" + theme + "_bottom", sprite (GameObject.Find ("blankBlock")));
            Assert.Equal (3, blocks ().Count);
            foreach (GameObject block in blocks ()) {
                Assert.Equal (sprite (block) + "Shadow", sprite (block.transform.GetChild (0).gameObject));
            }
        }
        Assert.Equal (3, task.towerType);
    }

    [Fact]
    public void aMissedDayBlowsTheTowerUpAndItStartsAgain () {
        habit ("Medieval", 2, DateTime.Today.AddDays (-3));
        play ("click Run", "click reset", "wait 2.5");
        Assert.Contains ("dialog: Tower Was Reset", output.ToString ());
        Assert.True (GameObject.Find ("blankBlock").transform.position.y < 0);
        play ("click OK");
        Assert.Empty (blocks ());
        Assert.Equal (0f, GameObject.Find ("blankBlock").transform.position.y);
        Assert.Equal ("0", text ("streak"));
        Assert.Null (GameObject.Find ("resetPanel"));
        Assert.Equal (0, task.currentTowerLength);
    }

    [Fact]
    public void draggingMovesTheCameraAlongTheTowerAndHidesTheHubBelowTheTop () {
        habit ("Urban", 10, DateTime.Today);
        play ("click Run", "drag 300");
        Assert.Equal (9.35f - 3, Camera.main.transform.position.y, 2);
        Assert.NotNull (GameObject.Find ("hub"));
        play ("drag 2000");
        Assert.Equal (0f, Camera.main.transform.position.y);
        Assert.Null (GameObject.Find ("hub"));
        play ("drag -2000");
        Assert.Equal (9.35f, Camera.main.transform.position.y, 2);
    }

    [Fact]
    public void statsAndUpgradeScreensShowTheTaskAndThePurchase () {
        habit ("Urban", 0, DateTime.MinValue);
        play ("click Run", "click stats");
        Assert.Equal ("Started: " + DateTime.Today.ToShortDateString (), text ("started"));
        play ("click back", "click upgrade");
        Assert.Equal ("Upgrade", text ("unlockText"));
        Assert.True (GameObject.Find ("unlock").GetComponent<Button> ().interactable);
    }
}
