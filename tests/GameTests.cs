/*
 * drives the game end to end through text commands sent to the host, then checks scene objects,
 * saved data and console lines. Each test instance points saved data at a fresh temporary folder
 * and starts the app, so every test begins with no habits. The helpers build habits through the
 * new habit screen and then change the returned task directly to set up tower length, streaks,
 * dates and residents. Static game state and the redirected console are shared, which is why
 * parallel runs are turned off above.
 */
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

    /// <summary>
    /// the host prints toasts and dialogs to the console as lines starting "toast: " or "dialog: ",
    /// and tests search this text for them.
    /// </summary>
    StringWriter output = new StringWriter ();
    /// <summary>
    /// the order matches the saved tower type: clicking Japanese saves 2 and ending on Monster
    /// saves 3, as the asserts below expect.
    /// </summary>
    static readonly string[] themes = { "Urban", "Medieval", "Japanese", "Monster" };

    //a new phone: no saved data, the app started
    public GameTests () {
        // xUnit builds a new instance for every test, so each test gets its own empty folder
        // before anything reads or writes.
        Environment.SetEnvironmentVariable ("PERSISTENT_DATA_PATH", Directory.CreateTempSubdirectory ().FullName);
        // the console swap is global, so each test captures its own output from this point on.
        Console.SetOut (output);
        restart ();
    }

    //the app started again, its data read from the files
    void restart () {
        // both stores must be set before the host starts, because the start reads them to choose
        // the first screen.
        TaskManager.data = new SaveData ("tasks.json");
        TaskManager.pdata = new SaveData ("buys.json");
        Host.start ();
    }

    /// <summary>
    /// commands run one at a time in the given order, so any later command sees the screen the
    /// earlier ones left.
    /// </summary>
    void play (params string[] lines) {
        foreach (string line in lines) {
            Host.command (line);
        }
    }

    /// <summary>
    /// the list is read from the store on every access, so a test sees changes made through the
    /// screens and through restarts.
    /// </summary>
    static List<TaskClass> tasks { get { return TaskManager.data.GetValue<List<TaskClass>> ("tasksList"); } }
    /// <summary>
    /// this is the first habit in the list; it throws when the list is empty.
    /// </summary>
    static TaskClass task { get { return tasks[0]; } }

    static string text (string name) {
        // this throws when no object has the name, so call it only where the object must exist.
        return GameObject.Find (name).GetComponent<Text> ().text;
    }

    static string sprite (GameObject o) {
        // the null-conditional gives null for a renderer with no sprite, so empty resident slots
        // compare equal to null.
        return o.GetComponent<SpriteRenderer> ().sprite?.name;
    }

    static List<GameObject> blocks () {
        // only the active block clones are kept, sorted by height, so index 0 is always the lowest
        // block.
        return Engine.objects.Where (o => o.name == "baseBuildingBlock(Clone)" && o.activeInHierarchy).OrderBy (o => o.transform.position.y).ToList ();
    }

    //each piece's sprite over its own shadow
    static void shadowsMatch (IEnumerable<GameObject> pieces) {
        // a piece's first child is taken to be its shadow; each shadow sprite name must be the
        // piece's name plus "Shadow".
        Assert.All (pieces, p => Assert.Equal (sprite (p) + "Shadow", sprite (p.transform.GetChild (0).gameObject)));
    }

    //a habit made on the new habit screen, for the test to shape
    TaskClass habit (string name, string theme) {
        // the name is typed before the theme is picked, and the button click comes last; the new
        // habit is added at the end of the list.
        play ("scene newTask", "type name " + name, "click " + theme, "click newHabit");
        return tasks.Last ();
    }

    [Fact]
    public void tutorialSwipesBetweenItsScreensAndIsSkippedOnceAHabitExists () {
        // two right swipes from the first screen reach the third, and one left swipe goes back to
        // the second.
        play ("swipe right", "swipe right");
        Assert.NotNull (GameObject.Find ("tutorial3"));
        play ("swipe left");
        Assert.NotNull (GameObject.Find ("tutorial2"));
        play ("swipe right", "swipe right", "swipe right");
        Assert.NotNull (GameObject.Find ("tutorial1"));

        habit ("Run", "Urban");
        // a restart with a saved habit opens on the task list, not on the tutorial.
        restart ();
        Assert.Null (GameObject.Find ("tutorial1"));
        Assert.Equal ("Run", text ("label"));
    }

    [Fact]
    public void habitButtonWakesOnlyWithANameAndATowerAndABannedNameMakesNone () {
        // each attempt leaves out the name or the tower, or clears the name after typing it, so
        // none of them may create a habit.
        play ("scene newTask", "type name Run", "click newHabit", "type name ", "click Japanese", "click newHabit", "type name Run", "type name ", "click newHabit");
        Assert.NotNull (GameObject.Find ("newHabit"));
        // a name the filter bans must raise a toast and save nothing.
        play ("type name What the fuck", "click newHabit");
        Assert.Contains ("toast: That name is not allowed", output.ToString ());
        Assert.Empty (tasks);
        //a list with a blank line between its words
        GameObject name = GameObject.Find ("name");
        // the old filter is removed and a new one is built with a word list that has an empty
        // line, and "Run" must still be allowed.
        UnityEngine.Object.Destroy (name.GetComponent<profanityFilter> ());
        profanityFilter filter = name.AddComponent<profanityFilter> ();
        filter.bannedWords = new TextAsset ("fuck\n\nshit");
        filter.inputfield = name.GetComponent<InputField> ();
        play ("type name Run", "click newHabit");
        restart ();
        Assert.Equal ("Run", text ("label"));
        Assert.Equal (2, task.towerType);
    }

    [Fact]
    public void taskListHasAButtonAHabitAndATapOpensThatHabitsTower () {
        habit ("Run", "Urban");
        habit ("Read", "Monster");
        // the labels are shown in the order the habits were made.
        Assert.Equal (new[] { "Run", "Read" }, Engine.objects.Where (o => o.name == "label" && o.activeInHierarchy).Select (o => o.GetComponent<Text> ().text));
        play ("click Read");
        Assert.Equal ("Read", text ("taskName"));
        // the bottom block takes its sprite from the folder of the habit's theme.
        Assert.Equal ("Monster/Monster_bottom", sprite (GameObject.Find ("blankBlock")));
    }

    [Fact]
    public void towerIsBuiltWithTheHabitsLengthThemeAndResidentsAndItsTextsShowTheHabit () {
        TaskClass run = habit ("Run", "Monster");
        run.currentTowerLength = 4;
        run.activeStreak = 4;
        run.longestStreak = 6;
        run.checkedDate = DateTime.Today;
        run.unlockedChars[2] = 3;
        play ("click Run");
        // with four blocks, the middle sprites repeat after three: mid1, mid2, mid3 and then mid1
        // again.
        Assert.Equal (new[] { "mid1", "mid2", "mid3", "mid1" }.Select (m => "Monster/Monster_" + m), blocks ().Select (sprite));
        shadowsMatch (blocks ());
        // resident slot 2 holds 3, so its sprite appears on the third block from the bottom and
        // the other blocks have none.
        Assert.Equal (new[] { null, null, "Characters/character2", null }, blocks ().Select (b => b.GetComponent<baseBlockClass> ().character.sprite?.name));
        GameObject top = GameObject.Find ("topBlock(Clone)");
        Assert.Equal ("Monster/Monster_roof", sprite (top));
        // each block is .85 high, so the roof of a four-block tower sits at (4 + 1) × .85 = 4.25.
        Assert.Equal (5 * .85f, top.transform.position.y, 2);
        Assert.Equal ("Run", text ("taskName"));
        Assert.Equal ("4", text ("streak"));
        play ("click stats");
        Assert.Equal ("Started: " + DateTime.Today.ToShortDateString (), text ("started"));
        Assert.Equal ("Longest Streak: 6", text ("longestStreak"));
        Assert.Equal ("Streak: 4", text ("activeStreak"));
    }

    [Fact]
    public void checkOffDropsABlockOncePerDayAndAResidentShowsAfterTheLanding () {
        // a fixed seed makes the random steps in the drop repeat the same way on every run.
        UnityEngine.Random.InitState (8);
        habit ("Run", "Urban");
        // the second check on the same day adds nothing; each wait lets the drop finish before the
        // next step.
        play ("click Run", "click check", "wait 1.5", "click check", "wait 1.5");
        Assert.Single (blocks ());
        Assert.Equal (.85f, blocks ()[0].transform.position.y, 2);
        Assert.Equal ("1", text ("streak"));
        Assert.Equal ("10", text ("score"));
        Assert.Null (GameObject.Find ("residentDisplay"));
        Assert.Equal (ColorHandler.defaultColor, GameObject.Find ("day" + DateTime.Today.Day).GetComponent<Image> ().color);

        //the next day
        task.checkedDate = DateTime.Today.AddDays (-1);
        play ("scene tower", "click check", "wait 1.5");
        Assert.Equal (2, blocks ().Count);
        // the second block lands one block height above the first: 2 × .85 = 1.7.
        Assert.Equal (1.7f, blocks ()[1].transform.position.y, 2);
        Assert.Equal ("2", text ("streak"));
        Assert.Equal ("120", text ("score"));
        Assert.Equal ("1", text ("residents"));
        Assert.Equal (1, GameObject.Find ("residentDisplay").GetComponent<Image> ().canvasRenderer.GetAlpha ());
        Assert.True (GameObject.Find ("AudioHandler").GetComponent<AudioSource> ().isPlaying);
        Assert.Equal (GameObject.Find ("topBlock(Clone)").transform.position.y, Camera.main.transform.position.y);

        restart ();
        // streak, longest streak and tower length must all survive a restart.
        Assert.Equal (new[] { 2, 2, 2 }, new[] { task.activeStreak, task.longestStreak, task.currentTowerLength });
        // the calendar is indexed from zero, so today's mark is at Day − 1.
        Assert.Equal (1, task.calendar[DateTime.Today.Day - 1]);
    }

    [Fact]
    public void aMissedDayBlowsTheTowerUpAndItStartsAgain () {
        TaskClass run = habit ("Run", "Medieval");
        run.currentTowerLength = 2;
        // a check three days old counts as a missed day, so the tower scene offers the reset.
        run.checkedDate = DateTime.Today.AddDays (-3);
        play ("click Run", "click reset", "wait 2.5");
        Assert.Contains ("dialog: Tower Was Reset", output.ToString ());
        // the wait lets the blast run, and during it the bottom block drops below zero.
        Assert.True (GameObject.Find ("blankBlock").transform.position.y < 0);
        play ("click OK");
        Assert.Empty (blocks ());
        Assert.Equal (0f, GameObject.Find ("blankBlock").transform.position.y);
        Assert.Equal ("0", text ("streak"));
        Assert.Null (GameObject.Find ("resetPanel"));
        Assert.Equal (0, task.currentTowerLength);
    }

    [Fact]
    public void themeScreenRebuildsTheTowerWithItsResidentAndMatchingShadowsAndSavesIt () {
        TaskClass run = habit ("Run", "Urban");
        run.currentTowerLength = 3;
        run.checkedDate = DateTime.Today;
        run.unlockedChars[0] = 1;
        play ("click Run");
        foreach (string theme in themes) {
            play ("click menu", "click " + theme);
            Assert.Equal (theme + "/" + theme + "_bottom", sprite (GameObject.Find ("blankBlock")));
            Assert.Equal (3, blocks ().Count);
            Assert.Equal ("Characters/character0", blocks ()[0].GetComponent<baseBlockClass> ().character.sprite.name);
            // the bottom block and the roof are checked with the blocks, so each part of the tower
            // must switch theme together with its shadow.
            shadowsMatch (blocks ().Append (GameObject.Find ("blankBlock")).Append (GameObject.Find ("topBlock(Clone)")));
        }
        restart ();
        Assert.Equal (3, task.towerType);
    }

    [Fact]
    public void upgradeButtonShowsThePurchaseAndThanksOnce () {
        habit ("Run", "Urban");
        play ("click Run", "click upgrade");
        Assert.Equal ("Upgrade", text ("unlockText"));
        Assert.True (GameObject.Find ("unlock").GetComponent<Button> ().interactable);
        //the store's answer, set by the test's own call
        TaskManager.pdata.GetValue<PurchaseHandler> ("BuysInfo").isUpgraded = true;
        PlayerPrefs.SetInt ("Was Bought", 1);
        play ("click back", "click upgrade", "click back", "click upgrade");
        Assert.Equal ("Upgraded :)", text ("unlockText"));
        Assert.False (GameObject.Find ("unlock").GetComponent<Button> ().interactable);
        // the page is opened twice after the purchase, but exactly one console line may start with
        // the thanks toast.
        Assert.Single (output.ToString ().Split ('\n'), l => l.StartsWith ("toast: Thank You For Your Support"));
    }

    [Fact]
    public void draggingMovesTheCameraAlongTheTowerAndHidesTheHubBelowTheTop () {
        TaskClass run = habit ("Run", "Urban");
        run.currentTowerLength = 10;
        run.checkedDate = DateTime.Today;
        play ("click Run", "drag 300");
        // a ten-block tower has its top at 11 × .85 = 9.35, and a drag of 300 is expected to lower
        // the camera by 3 from there.
        Assert.Equal (9.35f - 3, Camera.main.transform.position.y, 2);
        Assert.NotNull (GameObject.Find ("hub"));
        play ("drag 2000");
        // a long drag stops at the bottom, 0, and the hub is gone there; a long drag back stops at
        // the top, 9.35.
        Assert.Equal (0f, Camera.main.transform.position.y);
        Assert.Null (GameObject.Find ("hub"));
        play ("drag -2000");
        Assert.Equal (9.35f, Camera.main.transform.position.y, 2);
    }

    [Fact]
    public void characterManagerMovesTheFirstLockedResidentInAndNoneWhenAllAreIn () {
        // slot 1 is the first empty one, so it takes the tower length, 7, and the filled slots
        // keep their values.
        TaskClass run = new TaskClass { currentTowerLength = 7, unlockedChars = new[] { 5, 0, 3, 0, 0, 0, 0, 0 } };
        run.characterManager ();
        Assert.Equal (new[] { 5, 7, 3, 0, 0, 0, 0, 0 }, run.unlockedChars);
        // with every slot filled, the call must change nothing.
        run.unlockedChars = Enumerable.Range (1, 8).ToArray ();
        run.characterManager ();
        Assert.Equal (Enumerable.Range (1, 8), run.unlockedChars);
    }

    //checked today stays checked; yesterday's check is lifted; a missed day asks for the reset while a tower stands
    [Fact]
    public void dailyCheckLiftsAnEarlierDaysCheckAndShowsTheResetPanelOnlyAfterAMissedDay () {
        TaskClass run = habit ("Run", "Urban");
        run.checkedTask = true;
        run.checkedDate = DateTime.Today;
        run.currentTowerLength = 1;
        play ("click Run");
        // a check made today is kept when the tower scene opens.
        Assert.True (run.checkedTask);
        run.checkedDate = DateTime.Today.AddDays (-1);
        play ("scene tower");
        Assert.False (run.checkedTask);
        Assert.Null (GameObject.Find ("resetPanel"));
        run.checkedDate = DateTime.Today.AddDays (-2);
        play ("scene tower");
        // with the check two days old and a tower standing, the reset panel appears; with no tower
        // it does not.
        Assert.NotNull (GameObject.Find ("resetPanel"));
        run.currentTowerLength = 0;
        play ("scene tower");
        Assert.Null (GameObject.Find ("resetPanel"));
    }

    //today's mark joins this month's marks; another month's, the same month last year too, are cleared
    [Fact]
    public void calendarKeepsThisMonthsMarksAndClearsAnotherMonths () {
        TaskClass run = habit ("Run", "Urban");
        play ("click Run");
        TaskManager manager = GameObject.Find ("Handler").GetComponent<TaskManager> ();
        // this index is never today's Day − 1: on day 5 it is 5, and on day 31 it wraps to 0.
        int other = DateTime.Today.Day % 31;
        DateTime month = new DateTime (DateTime.Today.Year, DateTime.Today.Month, 1);
        run.calendarMonth = month;
        run.calendar[other] = 1;
        manager.setCalendarFields (false, 1);
        // the sum of 2 counts the planted mark plus today's mark.
        Assert.Equal (2, run.calendar.Sum ());
        Assert.Equal (ColorHandler.defaultColor, manager.calendarFields[other].color);
        // both last month and the same month a year ago must count as another month, leaving only
        // today's mark and resetting the month.
        foreach (DateTime earlier in new[] { month.AddMonths (-1), month.AddYears (-1) }) {
            run.calendarMonth = earlier;
            run.calendar[other] = 1;
            manager.setCalendarFields (false, 1);
            Assert.Equal (1, run.calendar.Sum ());
            Assert.Equal (Color.white, manager.calendarFields[other].color);
            Assert.Equal (month, run.calendarMonth);
        }
    }

    [Fact]
    public void hexToColorTakesRedGreenAndBlueFromTheFirstSixDigitsAndAlphaApart () {
        // each pair of digits gives one channel over 255, and the separate alpha of 255 becomes 1.
        Assert.Equal (new Color (0x21 / 255f, 0x96 / 255f, 0xF3 / 255f, 1), colorConverter.HexToColor ("2196F3", 255));
        // digits after the first six are ignored, so the alpha comes only from the argument: 74 /
        // 255.
        Assert.Equal (new Color (0x9D / 255f, 0x9D / 255f, 0x9D / 255f, 74 / 255f), colorConverter.HexToColor ("9D9D9DFF", 74));
    }
}
