// The host example: the start of the game. It plays the engine's part: it builds each scene's objects
// in code, as the engine would load them (art and sounds are blank placeholders), reads commands from
// standard input, feeds taps and runs frames, 60 to a second of game time.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Host
{
    /// <summary>The scene last loaded.</summary>
    public static string scene;
    static bool loaded;
    static GUITexture homeGui;
    static readonly Color white = new Color(1, 1, 1), red = new Color(1, 0, 0), blue = new Color(0, 0, 1);

    public static void Main()
    {
        Start();
        for (string line; (line = Console.ReadLine()) != null;)
            Do(line);
    }

    /// <summary>A fresh engine with the JAllCalls object, then the Menu scene.</summary>
    public static void Start()
    {
        Engine.Reset();
        Engine.sceneLoader = Load;
        foreach (var sound in new[] { "dartThrough", "LevelFail", "LevelComplete" })
            Resources.Register(sound, new AudioClip(sound));
        new GameObject("JAllCalls").AddComponent<JAllCalls>();
        Application.LoadLevel("Menu");
        Frame();
    }

    /// <summary>One command: tap, tap NAME, home, wait SECONDS or look; then the texts on screen.</summary>
    public static void Do(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        switch (words.FirstOrDefault())
        {
            case "tap" when words.Length == 1:
                Tap(new Vector3(Screen.width / 2f, Screen.height / 2f, 0));
                break;
            case "tap":
                var target = GameObject.Find(words[1]);
                if (target != null && OnScreen(target))
                    Tap(Camera.main.WorldToScreenPoint(target.transform.position));
                else
                    Console.WriteLine(words[1] + " is not on screen");
                break;
            case "home" when homeGui:
                var r = homeGui.GetScreenRect();
                Tap(new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0));
                break;
            case "wait" when words.Length > 1 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out var seconds):
                for (int i = (int)Math.Round(seconds * 60); i > 0; i--)
                    Frame();
                break;
            case "look":
                foreach (var o in Engine.Active.Where(o => o.GetComponent<Renderer>() != null && OnScreen(o)))
                    Console.WriteLine($"look: {o.name} {o.transform.position.x:F2} {o.transform.position.y:F2} {o.GetComponent<Renderer>().material.color}");
                break;
            default:
                Console.WriteLine("commands: tap, tap NAME, home (in a game), wait SECONDS, look");
                return;
        }
        foreach (var o in Engine.Active)
        {
            if (o.GetComponent<GUIText>() is GUIText g)
                Console.WriteLine($"text {o.name}: {g.text}");
            if (o.GetComponent<TextMesh>() is TextMesh t && OnScreen(o))
                Console.WriteLine($"text {o.name}: {t.text}");
        }
    }

    static bool OnScreen(GameObject o)
    {
        var p = Camera.main.WorldToScreenPoint(o.transform.position);
        return p.x >= 0 && p.x < Screen.width && p.y >= 0 && p.y < Screen.height;
    }

    /// <summary>A tap is one frame.</summary>
    static void Tap(Vector3 at)
    {
        Input.mousePosition = at;
        Input.mouseDown = true;
        Frame();
    }

    /// <summary>A frame; one that loads a scene is followed by the frame that starts it.</summary>
    static void Frame()
    {
        loaded = false;
        Engine.Frame();
        Input.mouseDown = false;
        if (loaded)
            Engine.Frame();
    }

    /// <summary>The scene loader: only the objects, names, tags and fields that the scripts look up or
    /// are handed.</summary>
    static void Load(string name)
    {
        scene = name;
        loaded = true;
        Console.WriteLine("scene: " + name);
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();
        camera.transform.position = new Vector3(0, 0, -10);
        switch (name)
        {
            case "Menu":
                var menu = new GameObject("Menu").AddComponent<Menu>();
                menu.menuObj = Page("MenuPage", 0, "PlayBtn", "MoreGame", "FaceBook", "LeadGui");
                // The other pages wait off screen, where the tweens send them.
                menu.selectModeObj = Page("SelectPage", 15, "mode1", "mode2", "mode3");
                menu.backBtnSel = Button("BackS", null, 250, -6);
                menu.GameTypeObj = Page("TypePage", -20, "New", "Cont");
                menu.backType = Button("BackG", null, -225, -6);
                break;
            case "InGameM1":
                Game<GameManager>(30, i => Row<TileMover>(i, 1.5f, k => Paint(white)));
                Dart<AAControllerS>("ball");
                break;
            case "InGameM2":
                Game<GameManagerC>(30, i =>
                {
                    var colours = new[] { red, Color.green, blue }.Select(c => Paint(c)).ToArray();
                    var root = Row<TileMoverC>(i, 3.8f, k => colours[k % colours.Length]);
                    var handler = root.AddComponent<LevelHandler>();
                    handler.levelMat = colours;
                    handler.dummyDart = Make("DummyDart", root.transform, 0, -6);
                    handler.dummyDart.AddComponent<Renderer>().materials = Enumerable.Range(0, 5).Select(_ => Paint(white)).ToArray();
                    return root;
                });
                Dart<AAControllerC>("DartC");
                break;
            case "InGameM3":
                Game<GameManagerS>(41, i =>
                {
                    var root = Make("Level" + i, null, 0, 0);
                    var target = Make("Target", root.transform, 0, 2.5f);
                    target.AddComponent<Renderer>().materials = new[] { Paint(white) };
                    target.AddComponent<SphereCollider>().radius = 1.5f;
                    target.AddComponent<RotateMe>();
                    return root;
                });
                Dart<AAControllerS>("DartS");
                break;
            case "LevelComplete":
                var complete = new GameObject("LevelComplete").AddComponent<LevelComplete>();
                complete.playBtn = Page("Buttons", 0, "PlayBtn", "Home", "MoreGame", "FaceBook", "LeadGui").transform.Find("PlayBtn").gameObject;
                complete.playFrame = Make("PlayFrame", null, 0, 3);
                complete.playFrame.AddComponent<Renderer>().materials = new[] { Paint(white) };
                complete.levelText = Make("LevelText", null, 0, 6).AddComponent<TextMesh>();
                break;
            case "LevelFail":
                new GameObject("LevelFail").AddComponent<LevelFail>();
                Page("Buttons", 0, "PlayBtn", "Home", "MoreGame", "FaceBook", "LeadGui");
                break;
        }
    }

    static Material Paint(Color c) => new Material { color = c };

    static GameObject Make(string name, Transform parent, float x, float y)
    {
        var o = new GameObject(name);
        o.transform.parent = parent;
        o.transform.localPosition = new Vector3(x, y, 0);
        return o;
    }

    static GameObject Button(string name, Transform parent, float x, float y)
    {
        var button = Make(name, parent, x, y);
        button.AddComponent<Renderer>().materials = new[] { Paint(white) };
        button.AddComponent<BoxCollider>().size = new Vector3(4, 1.5f, 1);
        return button;
    }

    /// <summary>A page of buttons one under another.</summary>
    static GameObject Page(string name, float x, params string[] buttons)
    {
        var page = Make(name, null, x, 0);
        for (int i = 0; i < buttons.Length; i++)
            Button(buttons[i], page.transform, 0, 3 - 2 * i);
        return page;
    }

    /// <summary>The object named GameManager with its home button, dart count and levels[1..count],
    /// each an inactive root.</summary>
    static void Game<T>(int count, Func<int, GameObject> level) where T : MonoBehaviour, new()
    {
        dynamic manager = new GameObject("GameManager").AddComponent<T>();
        var home = Make("HomeBtn", null, 0.02f, 0.88f);
        manager.homeGui = homeGui = home.AddComponent<GUITexture>();
        manager.currentDartText = Make("DartCount", null, 0.5f, 0.95f).AddComponent<GUIText>();
        var levels = new GameObject[count + 1];
        for (int i = 1; i <= count; i++)
        {
            levels[i] = level(i);
            levels[i].SetActive(false);
        }
        manager.levels = levels;
    }

    /// <summary>A level root holding a row of moving tiles above the lane where darts fly.</summary>
    static GameObject Row<T>(int level, float y, Func<int, Material> paint) where T : MonoBehaviour, new()
    {
        var root = Make("Level" + level, null, 0, 0);
        for (int k = 0; k < 6; k++)
        {
            var tile = Make("Tile" + k, root.transform, -5 + 2 * k, y);
            tile.AddComponent<Renderer>().materials = new[] { paint(k) };
            tile.AddComponent<BoxCollider>().size = new Vector3(2, 0.6f, 1);
            tile.AddComponent<Rigidbody>();
            tile.AddComponent<T>();
        }
        return root;
    }

    /// <summary>The dart resource: tagged Player, below the screen, with its controller, a Rigidbody,
    /// a collider and an inactive lineToActive child; the coloured dart is drawn by its child Dart.</summary>
    static void Dart<T>(string name) where T : MonoBehaviour, new()
    {
        var dart = Make(name, null, 0, -9);
        dart.tag = "Player";
        var line = Make("line", dart.transform, 0, 1);
        line.SetActive(false);
        dynamic controller = dart.AddComponent<T>();
        controller.lineToActive = line;
        dart.AddComponent<Rigidbody>();
        dart.AddComponent<BoxCollider>().size = new Vector3(0.2f, 1, 0.2f);
        if (typeof(T) == typeof(AAControllerC))
            Make("Dart", dart.transform, 0, 0).AddComponent<Renderer>().materials = Enumerable.Range(0, 5).Select(_ => Paint(white)).ToArray();
        else
            dart.AddComponent<Renderer>().materials = new[] { Paint(white) };
        Resources.Register(name, dart);
    }
}
