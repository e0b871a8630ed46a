// The host: does Unity's part for the game's scripts. It builds the four scenes as their scene files would hold
// them, registers the two prefabs, runs the frames and turns typed lines into a player's taps.
using System;
using System.IO;
using System.Linq;
using MaterialUI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Host {

    /// <summary>
    /// Each frame advances Time.deltaTime by this, so 30 frames make one second of game time.
    /// </summary>
    const float frameTime = 1 / 30f;
    /// <summary>
    /// Index i is the tower type that a theme button passes on; the names are also the button names
    /// a click command matches.
    /// </summary>
    static readonly string[] themes = { "Urban", "Medieval", "Japanese", "Monster" };

    static void Main () {
        start ();
        string line;
        while ((line = Console.ReadLine ()) != null) {
            command (line);
        }
    }

    //the app starting: scenes and prefabs registered, the first scene opened
    public static void start () {
        // Registering only stores the builder; no object of a scene exists until Engine.load runs
        // it.
        Engine.addScene ("tutorial", tutorial);
        Engine.addScene ("tasksList", tasksList);
        Engine.addScene ("newTask", newTask);
        Engine.addScene ("tower", tower);
        // Built before any scene so that Resources holds both prefabs; register removes them from
        // Engine.objects while the builder runs, so build never wakes them and they get no
        // Updates.
        Engine.build (prefabs);
        // load builds the scene and sends Awake and OnEnable; the frame after it runs the first
        // Starts and Updates.
        Engine.load ("tutorial");
        Engine.frame (frameTime);
    }

    //one typed line, then a frame
    public static void command (string line) {
        // At most three parts, so typed text keeps its spaces: "type name Read a book" gives type,
        // name and "Read a book".
        string[] words = line.Trim ().Split (' ', 3);
        string rest = line.Trim ().Substring (words[0].Length).Trim ();
        switch (words[0]) {
        case "click":
            click (rest);
            break;
        case "type":
            // This goes through the field's text setter, which fires onValueChanged only when the
            // value changes; "type X" alone sets the field empty.
            GameObject.Find (words[1]).GetComponent<InputField> ().text = words.Length > 2 ? words[2] : "";
            break;
        case "swipe":
            // 300 pixels beats SwipeHandler's 100-pixel minimum; any word but left swipes right.
            finger (new Vector3 (0, 0), new Vector3 (rest == "left" ? -300 : 300, 0));
            break;
        case "drag":
            // Vertical only, so no swipe fires; on the move frame TouchCamerControl shifts the
            // camera by minus DY times dragSpeed, so "drag 100" lowers it 1 unit, within its
            // bounds.
            finger (new Vector3 (0, 0), new Vector3 (0, float.Parse (rest)));
            break;
        case "wait":
            // With the frame at the end, "wait 1" runs about 30 frames: t goes from 1/30 to 29/30
            // here, then one more; "wait 0" runs only the final frame.
            for (float t = frameTime; t < float.Parse (rest); t += frameTime) {
                Engine.frame (frameTime);
            }
            break;
        case "scene":
            SceneManager.LoadScene (rest);
            break;
        case "show":
            show ();
            break;
        default:
            Console.WriteLine ("commands: click X, type X TEXT, swipe left, swipe right, drag DY, wait SECONDS, scene NAME, show");
            break;
        }
        // Every command, the help text too, ends with a frame, so scene loads queued by listeners
        // happen before the next line is read.
        Engine.frame (frameTime);
    }

    //taps the active button named x or showing the text x; one that is not interactable or not enabled does nothing
    static void click (string x) {
        // Searched in creation order; a matching Text stands for the Button on its parent, as a
        // task's label does for its task button, and the first match that yields a Button wins.
        Button button = Engine.objects.Where (o => o.activeInHierarchy && (o.name == x || o.GetComponent<Text> ()?.text == x))
            .Select (o => o.GetComponent<Button> () ?? o.transform.parent?.GetComponent<Button> ()).FirstOrDefault (b => b != null);
        if (button == null) {
            Console.WriteLine ("no button " + x);
        } else if (button.enabled && button.interactable) {
            button.onClick.Invoke ();
        }
    }

    //a finger down at from, moved to to, then lifted, a frame each
    static void finger (Vector3 from, Vector3 to) {
        // Three frames: press (down and held), move (held only), release (up, with mousePosition
        // already at to), so SwipeHandler measures to minus from, for example -300 for swipe left.
        Input.mousePosition = from;
        Input.down = Input.held = true;
        Engine.frame (frameTime);
        Input.down = false;
        Input.mousePosition = to;
        Engine.frame (frameTime);
        Input.held = false;
        Input.up = true;
        Engine.frame (frameTime);
        Input.up = false;
    }

    //each active object with its text, sprite and height
    static void show () {
        foreach (GameObject o in Engine.objects.Where (o => o.activeInHierarchy)) {
            string text = o.GetComponent<Text> ()?.text;
            Sprite sprite = o.GetComponent<SpriteRenderer> ()?.sprite ?? o.GetComponent<Image> ()?.sprite;
            Console.WriteLine (o.name + (text != null ? " \"" + text + "\"" : "") + (sprite != null ? " [" + sprite.name + "]" : "") + " y=" + o.transform.position.y.ToString ("0.00"));
        }
    }

    /// <summary>
    /// The new object sits at the world origin and SetParent keeps that, so its local offset is
    /// minus the parent's position.
    /// </summary>
    static GameObject child (GameObject parent, string name) {
        GameObject o = new GameObject (name);
        o.transform.SetParent (parent.transform);
        return o;
    }

    static Text text (GameObject parent, string name, string value) {
        Text t = child (parent, name).AddComponent<Text> ();
        t.text = value;
        return t;
    }

    /// <summary>
    /// The Image comes first so GetComponent&lt;Image&gt; finds the button's graphic; with a null
    /// onClick no listener is added here.
    /// </summary>
    static Button button (GameObject parent, string name, UnityAction onClick) {
        GameObject o = child (parent, name);
        o.AddComponent<Image> ();
        Button b = o.AddComponent<Button> ();
        if (onClick != null) {
            b.onClick.AddListener (onClick);
        }
        return b;
    }

    //a sprite with its shadow as first child, that can be blown up
    static GameObject block (string name) {
        GameObject o = new GameObject (name);
        o.AddComponent<SpriteRenderer> ();
        // Added before any other child, so the shadow stays child 0 once prefabs adds the
        // resident.
        child (o, "shadow").AddComponent<SpriteRenderer> ();
        o.AddComponent<ExplosionHandler> ();
        return o;
    }

    static void prefabs () {
        GameObject middle = block ("baseBuildingBlock");
        middle.AddComponent<baseBlockClass> ().character = child (middle, "resident").AddComponent<SpriteRenderer> ();
        // Copies made by Instantiate in a running scene wake as they are made, with Awake and
        // OnEnable.
        Resources.register ("baseBuildingBlock", middle);
        Resources.register ("topBlock", block ("topBlock"));
    }

    static void tutorial () {
        new GameObject ("TutorialHandler").AddComponent<TutorialHandler> ();
        ScreenView view = new GameObject ("tutorialScreens").AddComponent<ScreenView> ();
        view.screens = Enumerable.Range (1, 4).Select (i => child (view.gameObject, "tutorial" + i)).ToArray ();
        view.screens.Skip (1).ToList ().ForEach (s => s.SetActive (false));
        GameObject swipe = new GameObject ("swipeArea");
        swipe.AddComponent<SwipeHandler> ();
        // SendMessage reaches only components of its own object, so the swipe receiver shares
        // swipeArea with SwipeHandler.
        swipe.AddComponent<SwipeReceiverTut> ().screenV = view;
    }

    static void tasksList () {
        GameObject grid = new GameObject ("taskGrid");
        Button template = button (grid, "task", null);
        Text label = text (template.gameObject, "label", "");
        template.gameObject.AddComponent<TaskElementInfo> ();
        // Hidden so the template neither shows nor starts; TaskElementInfo adds its click listener
        // in Start, so only an active copy gets one.
        template.gameObject.SetActive (false);
        taskScrollElements list = new GameObject ("taskScrollElements").AddComponent<taskScrollElements> ();
        list.baseTaskElement = template;
        list.elementGrid = grid.AddComponent<Image> ();
        list.buttonText = label;
    }

    static void newTask () {
        newTaskInfoTracker tracker = new GameObject ("newTaskInfoTracker").AddComponent<newTaskInfoTracker> ();
        GameObject name = new GameObject ("name");
        name.AddComponent<Image> ();
        tracker.field = name.AddComponent<InputField> ();
        // Each change of the field's text, such as a type command makes, calls setInputedName.
        tracker.field.onValueChanged.AddListener (value => tracker.setInputedName ());
        name.AddComponent<inputFieldHandler> ();
        profanityFilter filter = name.AddComponent<profanityFilter> ();
        // Read from bannedWords.txt beside the program while the scene builds; without that file
        // File.ReadAllText throws and the scene is left unfinished.
        filter.bannedWords = new TextAsset (File.ReadAllText (Path.Combine (AppContext.BaseDirectory, "bannedWords.txt")));
        filter.inputfield = tracker.field;
        tracker.towerSelect = new GameObject ("towerChoice");
        for (int i = 0; i < 4; i++) {
            // A fresh copy per pass: a for loop has one i for all passes, so lambdas capturing i
            // would all pass 4.
            int type = i;
            button (tracker.towerSelect, themes[i], () => tracker.setInputedType (type));
        }
        tracker.newHabitbutton = new GameObject ("newHabit");
        child (tracker.newHabitbutton, "icon").AddComponent<Image> ();
        tracker.newHabitbutton.AddComponent<Button> ().onClick.AddListener (tracker.makeTask);
        tracker.newHabitbutton.AddComponent<MaterialRipple> ();
    }

    static void tower () {
        GameObject handler = new GameObject ("Handler");
        // The handlers share the Handler object, so their GetComponent calls find each other and
        // SwipeHandler's messages reach every one of them.
        towerBuilder builder = handler.AddComponent<towerBuilder> ();
        TaskManager manager = handler.AddComponent<TaskManager> ();
        handler.AddComponent<TouchCamerControl> ();
        hubActivator hub = handler.AddComponent<hubActivator> ();
        handler.AddComponent<ScoreHandler> ();
        builder.swipeHandle = handler.AddComponent<SwipeHandler> ();
        GameObject audio = new GameObject ("AudioHandler");
        audio.AddComponent<AudioSource> ();
        audio.AddComponent<AudioHandler> ();
        GameObject camera = new GameObject ("Main Camera");
        camera.AddComponent<Camera> ();
        child (camera, "confetti").SetActive (false);
        block ("blankBlock");
        //a block's height
        builder.defaultBlockSize = new GameObject ("blockSize");
        builder.defaultBlockSize.AddComponent<SpriteRenderer> ();
        // The stub's Renderer.bounds is the local scale, so this gives a block 2.2 wide and .85
        // high.
        builder.defaultBlockSize.transform.localScale = new Vector3 (2.2f, .85f, 1);
        builder.defaultBlockSize.SetActive (false);
        builder.scrollClouds = new GameObject ("clouds");
        builder.scrollClouds.AddComponent<CloudManagerScript> ().transform.position = new Vector3 (0, 4);
        builder.groundSprite = new GameObject ("ground").AddComponent<SpriteRenderer> ();
        builder.groundSprite.transform.position = new Vector3 (0, -.85f);

        ScreenView view = new GameObject ("screens").AddComponent<ScreenView> ();
        builder.screenview = view;
        view.screens = new[] { "towerScreen", "statsScreen", "themesScreen", "upgradeScreen" }.Select (s => child (view.gameObject, s)).ToArray ();
        GameObject main = view.screens[0];
        builder.hub = hub.hub = child (main, "hub");
        hub.taskName = text (hub.hub, "taskName", "");
        hub.currentActiveStreak = text (hub.hub, "streak", "");
        hub.residentsHub = text (hub.hub, "residents", "");
        hub.num = 5;
        builder.menu = hub.menuButton = button (main, "menu", () => builder.goToNewScreen (2)).gameObject;
        builder.calender = hub.calanderButton = button (main, "calendar", null).gameObject;
        // 31 day fields, day1 to day31, one per entry of TaskClass.calendar; setCalendarFields
        // colours field i from calendar[i].
        manager.calendarFields = Enumerable.Range (1, 31).Select (d => child (builder.calender, "day" + d).AddComponent<Image> ()).ToArray ();
        button (main, "stats", () => view.Transition (1));
        button (main, "upgrade", () => view.Transition (3));
        // The check button adds a block; its animator shares the object, so switchCheckSprite
        // changes this button's Image.
        Button check = button (main, "check", builder.addBlock);
        builder.checkedAnimator = check.gameObject.AddComponent<checkbuttonAnimation> ();
        builder.checkedAnimator.checkedSprite = Resources.Load<Sprite> ("UI/checked");
        builder.ScoreDisplay = text (main, "score", "").gameObject.AddComponent<ScoreDisplay> ();
        manager.resetPanel = new GameObject ("resetPanel");
        text (manager.resetPanel, "message", "A day was missed");
        button (manager.resetPanel, "reset", builder.explodeTower);
        // Hidden until dailyCheck finds a whole day missed with a tower standing; its reset button
        // calls explodeTower.
        manager.resetPanel.SetActive (false);
        builder.characterDisplay = new GameObject ("residentDisplay");
        builder.characterDisplay.AddComponent<Image> ();
        builder.characterDisplay.SetActive (false);

        statsTextHandler stats = view.screens[1].AddComponent<statsTextHandler> ();
        stats.startedDate = text (view.screens[1], "started", "");
        stats.longestStreak = text (view.screens[1], "longestStreak", "");
        stats.currentActiveStreak = text (view.screens[1], "activeStreak", "");
        button (view.screens[1], "back", () => view.Transition (0));
        for (int i = 0; i < 4; i++) {
            int type = i;
            // setTowerType saves the type and rebuilds the tower through towerBuilder.switchTower,
            // then the view returns to the tower screen.
            button (view.screens[2], themes[i], () => {
                manager.setTowerType (type);
                view.Transition (0);
            });
        }
        UnlockButtonHandler unlock = view.screens[3].AddComponent<UnlockButtonHandler> ();
        unlock.unlockButton = button (view.screens[3], "unlock", null);
        unlock.unlockButtonImage = unlock.unlockButton.GetComponent<Image> ();
        unlock.unlockText = text (unlock.unlockButton.gameObject, "unlockText", "Upgrade");
        button (view.screens[3], "back", () => view.Transition (0));
        // Screens 1 to 3 are hidden while loading, so build's wake skips them: statsTextHandler
        // and UnlockButtonHandler get Awake and OnEnable only when a Transition first shows their
        // screen.
        view.screens.Skip (1).ToList ().ForEach (s => s.SetActive (false));
    }
}
