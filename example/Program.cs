// The host's part for the level scene, scene 3: builds it as Unity would load it, runs frames of
// 1/50 s and delivers the commands read from standard input, one a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Level
{
    /// <summary>
    /// Replaced on each Build, so a reference kept from an earlier build still points at the old
    /// scene's objects.
    /// </summary>
    public static gamecntroler controller;
    public static triggringcollision finish;
    /// <summary>
    /// True between "park" and "leave"; while it is set, each Frame sends OnTriggerStay to the
    /// finish with the car's front collider.
    /// </summary>
    static bool parked;
    /// <summary>
    /// Holds the plain GameObjects that Wire created, in wiring order. Print lists the active ones
    /// by name, and Build empties the list before wiring again.
    /// </summary>
    static readonly List<GameObject> controls = new List<GameObject>();

    /// <summary>Loads the level scene afresh; GameManager and PlayerPrefs stay.</summary>
    public static void Build()
    {
        // Clearing drops the old objects and their coroutines so they get no more Start, Update or
        // resumes. The GameManager object leaves Engine.scene too, but GameManager.instance still
        // holds it, so its choices survive and it is not created again.
        Engine.Clear();
        controls.Clear();
        parked = false;
        // Reset so that Command's check for "3" only sees requests made after this build;
        // otherwise every later command would rebuild again.
        SceneManager.sceneToLoad = null;
        if (GameManager.instance == null)
            new GameObject("GameManager").AddComponent<GameManager>();

        // AddComponent runs Awake at once, before Wire fills the fields. Start waits for the first
        // Frame, by which time every field below is set.
        controller = new GameObject("gamecontroller").AddComponent<gamecntroler>();
        Wire(controller, "steerslider", "gasslider", "camslider", "steer", "gascontrols", "heightcamera",
            "coins", "leveltext", "racebtn", "timerdialog", "btntouch", "btnsteering", "handbrakis",
            "imrdrive", "imgreverse", "slidervalget", "transparentobj", "brakebtn", "leftbtn", "rateusdilog",
            "rightbtn", "sliderobjis", "geardriveoptn", "steeringoptn", "breakoptn", "camobjis", "pausebtn",
            "pausedialog", "levlecompletedialog", "levleallgamecomplet");
        foreach (var dialog in new[] { controller.transparentobj, controller.rateusdilog, controller.pausedialog,
            controller.levlecompletedialog, controller.levleallgamecomplet })
            dialog.SetActive(false);
        // The star children are found later through Transform.Find, which also sees inactive
        // objects.
        for (int i = 1; i <= 3; i++)
            new GameObject("star (" + i + ")").transform.parent = controller.levlecompletedialog.transform;

        // The array index matches GameManager.carsno. Each car starts inactive with a Rigidbody
        // and a "frontcol"-tagged child collider, and FrontCollider hands that collider to the
        // finish's trigger methods.
        controller.Mainplayer = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            var car = controller.Mainplayer[i] = new GameObject("car" + i);
            car.AddComponent<Rigidbody>();
            car.SetActive(false);
            var front = new GameObject("frontcol") { tag = "frontcol" };
            front.AddComponent<Collider>();
            front.transform.parent = car.transform;
        }
        // Index i holds "level" + (i + 1), so levelConditions 3 maps to levelsdata[2]. All ten
        // start inactive.
        controller.levelsdata = new GameObject[10];
        for (int i = 0; i < 10; i++)
        {
            controller.levelsdata[i] = new GameObject("level" + (i + 1));
            controller.levelsdata[i].SetActive(false);
        }
        controller.rccmaincamera = new GameObject("rccmaincamera");
        controller.rccmaincamera.AddComponent<EVP.VehicleCameraController>();
        controller.rccmaincamera.SetActive(false);
        // This object stays active so its timeManager counts in Update; Print reads its time and
        // star.
        controller.timemangerobj = new GameObject("timemangerobj");
        controller.timemangerobj.AddComponent<timeManager>();

        controller.trigringobj = new GameObject("trigringobj");
        finish = controller.trigringobj.AddComponent<triggringcollision>();
        Wire(finish, "coinbalance", "earnedcoins", "Slidercontrol", "sliderBarcntrl", "fillarea");
        // The finish shares the controller's dialog and timer objects instead of getting new ones,
        // so both scripts act on the same objects.
        finish.rateusdilogis = controller.rateusdilog;
        finish.timemanage = controller.timemangerobj;
        finish.levelcompletdialog = controller.levlecompletedialog;
    }

    /// <summary>Fills each named field with a new object of that name, holding a Slider or Text
    /// where the field wants one.</summary>
    static void Wire(MonoBehaviour script, params string[] names)
    {
        foreach (var name in names)
        {
            // GetField without flags finds only public fields. An unknown name yields null, and
            // FieldType then throws NullReferenceException.
            var field = script.GetType().GetField(name);
            var gameObject = new GameObject(name);
            // Slider and Text fields hold the component and are left out of controls. Any other
            // field takes the GameObject itself, so it must be of type GameObject.
            if (field.FieldType == typeof(Slider))
                field.SetValue(script, gameObject.AddComponent<Slider>());
            else if (field.FieldType == typeof(Text))
                field.SetValue(script, gameObject.AddComponent<Text>());
            else
            {
                field.SetValue(script, gameObject);
                controls.Add(gameObject);
            }
        }
    }

    static Collider FrontCollider()
    {
        // Reads carsno at call time, so a car index outside 0 to 2 throws here.
        return controller.Mainplayer[GameManager.instance.carsno].transform.Find("frontcol").GetComponent<Collider>();
    }

    /// <summary>One frame; while the car is parked, physics delivers OnTriggerStay.</summary>
    public static void Frame()
    {
        // 0.02 s is one frame at 50 per second. RunFrame scales it by Time.timeScale, so at
        // timeScale 0 Update still runs but nothing advances and coroutine waits never end.
        Engine.RunFrame(0.02f);
        // Sent after the frame, so Start and Update have already run when the finish sees the
        // stay.
        if (parked)
            finish.gameObject.SendMessage("OnTriggerStay", FrontCollider());
    }

    public static void Command(string line)
    {
        // Empty entries are dropped, so a blank line or extra spaces do nothing.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0)
            return;
        switch (words[0])
        {
            case "run":
                // Seconds become frames at 50 per second: "run 1.1" gives 55 frames, "run 0.9" 45.
                // A value of zero or less runs none, and the invariant culture means the decimal
                // point is '.'.
                for (int i = (int)Math.Round(float.Parse(words[1], CultureInfo.InvariantCulture) * 50); i > 0; i--)
                    Frame();
                break;
            case "park":
                parked = true;
                // Enter is sent once here; the stays follow from Frame while parked stays true.
                finish.gameObject.SendMessage("OnTriggerEnter", FrontCollider());
                break;
            case "leave":
                parked = false;
                finish.gameObject.SendMessage("OnTriggerExit", FrontCollider());
                break;
            case "slide":
                ((Slider)typeof(gamecntroler).GetField(words[1]).GetValue(controller)).value = float.Parse(words[2], CultureInfo.InvariantCulture);
                break;
            default:
                // Any other first word is treated as a button press.
                Click(words[0]);
                break;
        }
        // Checked after every command, including run. When a script asks for scene 3, the level is
        // rebuilt at once and PlayerPrefs and GameManager carry over.
        if (SceneManager.sceneToLoad == "3")
        {
            Console.WriteLine("scene 3 loaded");
            Build();
        }
    }

    /// <summary>A button wired to the public method of that name, as OnClick calls it.</summary>
    static void Click(string name)
    {
        // The controller is tried before the finish. The first class that declares a public
        // parameterless method of that name wins. DeclaredOnly keeps inherited methods such as
        // ToString from counting as buttons.
        foreach (MonoBehaviour script in new MonoBehaviour[] { controller, finish })
        {
            var method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly, Type.EmptyTypes);
            if (method != null)
            {
                method.Invoke(script, null);
                return;
            }
        }
        // No match changes nothing and only prints this line.
        Console.WriteLine("no button calls " + name);
    }

    public static void Print()
    {
        var timer = controller.timemangerobj.GetComponent<timeManager>();
        var follow = controller.rccmaincamera.GetComponent<EVP.VehicleCameraController>().smoothFollowSettings;
        // coin, Level and levelConditions are always printed (GetInt reads 0 when a key is
        // missing); star1 to star10 appear only once set.
        var prefs = new[] { "coin", "Level", "levelConditions" }.Concat(Enumerable.Range(1, 10).Select(i => "star" + i).Where(PlayerPrefs.HasKey));
        Console.WriteLine("  active: " + string.Join(" ", controls.Where(g => g.activeSelf).Select(g => g.name)));
        Console.WriteLine($"  coins {controller.coins.text}, balance {finish.coinbalance.text}, earned {finish.earnedcoins.text}, level {controller.leveltext.text}");
        Console.WriteLine("  prefs " + string.Join(" ", prefs.Select(key => key + "=" + PlayerPrefs.GetInt(key))));
        // Invariant formatting keeps '.' as the decimal point whatever the machine's culture.
        Console.WriteLine(FormattableString.Invariant($"  time {timer.time:0.00}, star {timer.star}, camera distance {follow.distance} height {follow.height}, timeScale {Time.timeScale}, setting {GameManager.instance.setingchose}"));
    }
}

public static class Program
{
    /// <summary>Arguments NAME=VALUE: carsno and setingchose are the menu's choices, any other
    /// name a PlayerPrefs int.</summary>
    public static void Main(string[] args)
    {
        // Build comes first because GameManager.instance exists only after it. The choices set
        // below are in place before the first frame runs Start.
        Level.Build();
        foreach (var arg in args)
        {
            // "carsno=1" splits into "carsno" and "1". An argument without '=' throws at pair[1],
            // and a non-number throws in int.Parse.
            var pair = arg.Split('=');
            int value = int.Parse(pair[1]);
            if (pair[0] == "carsno")
                GameManager.instance.carsno = value;
            else if (pair[0] == "setingchose")
                GameManager.instance.setingchose = value;
            else
                PlayerPrefs.SetInt(pair[0], value);
        }
        string line;
        // Reads until end of input; each line is one command.
        while ((line = Console.ReadLine()) != null)
        {
            Level.Command(line);
            // Checked after the command, since the command may itself have asked for the menu. The
            // program then ends without printing.
            if (SceneManager.sceneToLoad == "Main_Menu")
            {
                Console.WriteLine("Main_Menu asked for: the menu scene is not part of this code");
                return;
            }
            // State is printed after each command but not after the first build.
            Level.Print();
        }
    }
}
