// The host's part, as Unity plays it: lays out MenuScene and MainScene with just the objects the scripts
// look up (no art: textures are blank placeholders), loads MenuScene, then reads one command a line from
// standard input (tap NAME, tap, wait SECONDS) and prints the screen as text after each.
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Runs the game without an engine window: Launch sets a 1080×1920 screen, registers both scene
/// layouts with HostLoop and builds the first, and Main turns each input line into frames. Tap
/// presses and releases at the screen centre, at a point, or at the centre of a named object's
/// rect. Wait runs sixty frames for each second asked. ScreenText and Tap(name) both go through
/// ScreenRect, so a name can be tapped only when it is listed on screen. MenuScene and MainScene
/// create objects, set the references between their scripts and leave some inactive or transparent;
/// the scripts get Awake and Start on the next frame.
/// </summary>
public static class Example
{
    public static void Main()
    {
        Launch("MenuScene");
        string line;
        // The loop ends at the end of input, or as soon as a frame has set HostLoop.quit, so no
        // further line is read after a quit.
        while (!HostLoop.quit && (line = System.Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', System.StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            // InvariantCulture makes "0.5" parse with a dot whatever the machine's locale; a
            // number that fails to parse falls through to the usage line.
            if (words[0] == "wait" && words.Length == 2 && float.TryParse(words[1], System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds))
                Wait(seconds);
            else if (words[0] == "tap" && words.Length == 1)
                Tap();
            else if (words[0] == "tap" && words.Length == 2)
            {
                // False when the name is missing, inactive, disabled or fully transparent, because
                // ScreenRect returns null for all four.
                if (!Tap(words[1]))
                    System.Console.WriteLine("nothing named " + words[1] + " is on screen");
            }
            else
                System.Console.WriteLine("commands: tap NAME, tap, wait SECONDS");
            System.Console.WriteLine(HostLoop.quit ? "the game quit" : ScreenText());
        }
    }

    public static void Launch(string scene)
    {
        // GUIText and GUITexture positions are screen fractions, which are multiplied by these
        // sizes, so every rect and tap point is in this 1080×1920 pixel space.
        Screen.width = 1080;
        Screen.height = 1920;
        // Registering by name lets Application.LoadLevel from a script rebuild either layout
        // through HostLoop.Load at the end of a frame.
        HostLoop.scenes["MenuScene"] = MenuScene;
        HostLoop.scenes["MainScene"] = MainScene;
        HostLoop.quit = false;
        // Load only builds the layout; no script runs until the first Frame, which comes with the
        // first command.
        HostLoop.Load(scene);
    }

    /// <summary>A tap at the screen's centre.</summary>
    public static void Tap() => Tap(new Vector3(Screen.width / 2f, Screen.height / 2f));

    /// <summary>Press, then release a frame later; one more frame starts a scene that the tap loads.</summary>
    public static void Tap(Vector3 position)
    {
        HostLoop.Press(position);
        // Frame clears the pressed edge at its end, so GetMouseButtonDown is true in this frame
        // only, while the held state lasts until Release.
        HostLoop.Frame();
        HostLoop.Release();
        HostLoop.Frame();
        HostLoop.Frame();
    }

    /// <summary>Taps the centre of the named object's screen rect; false when it is not on screen.</summary>
    public static bool Tap(string name)
    {
        Rect? r = ScreenRect(GameObject.Find(name));
        if (r == null)
            return false;
        // Example: LeaderboardButton at (0.2, 0.1) with side 192 has rect (216 − 96, 192, 192,
        // 192), so the tap lands at (216, 288).
        Tap(new Vector3(r.Value.x + r.Value.width / 2, r.Value.y + r.Value.height / 2));
        return true;
    }

    public static void Wait(float seconds)
    {
        // The frame count is seconds × 60 rounded to nearest: "wait 1.5" gives 90 frames, "wait
        // 0.005" gives 0. A quit stops it early.
        for (int i = 0; i < (int)(seconds * 60 + 0.5f) && !HostLoop.quit; i++)
            HostLoop.Frame();
    }

    /// <summary>The scene's name, then each visible GUIText as "Name: text" and GUITexture as "[Name]".</summary>
    public static string ScreenText()
    {
        var lines = new List<string> { "== " + Application.loadedLevelName };
        foreach (var o in HostLoop.objects)
            if (ScreenRect(o) != null)
                lines.Add(o.guiText ? o.name + ": " + o.guiText.text : "[" + o.name + "]");
        return string.Join("\n", lines);
    }

    static Rect? ScreenRect(GameObject o)
    {
        if (o == null || !o.activeInHierarchy)
            return null;
        // GUIText is checked first, so an object with both components reports the text's rect.
        // Objects with neither, such as the camera or Player, are never listed or tappable.
        if (o.guiText && o.guiText.enabled && o.guiText.color.a > 0)
            return o.guiText.GetScreenRect();
        if (o.guiTexture && o.guiTexture.enabled && o.guiTexture.color.a > 0)
            return o.guiTexture.GetScreenRect();
        return null;
    }

    public static void MenuScene()
    {
        var camera = Camera();
        camera.AddComponent<CamScript>();
        camera.AddComponent<AdMgr>();
        new GameObject("PlayServices").AddComponent<PlayServices>();
        var fade = new GameObject("Fade");
        fade.AddComponent<FadeScript>();
        // Fade starts inactive, so its scripts get no messages until it is activated. PlayButton
        // is handed the reference because GameObject.Find skips inactive objects.
        fade.SetActive(false);
        var play = Text("PlayButton", "play", 0.5f, 0.5f);
        play.AddComponent<PlayButton>().fade = fade;
        play.AddComponent<AutoSize>().m = 5;
        var exit = Icon("ExitIcon", 1, 0.9f, 0);
        exit.AddComponent<ExitButton>();
        exit.AddComponent<AutoTextureSize>().m = 10;
        var auth = Icon("AuthButton", 0.5f, 0.1f, 0);
        var authButton = auth.AddComponent<AuthButton>();
        // Both states are blank placeholder textures that differ only by name.
        authButton.normalState = auth.guiTexture.texture;
        authButton.pressedState = new Texture { name = "pressed" };
        auth.AddComponent<AutoTextureSize>().m = 10;
        auth.GetComponent<AutoTextureSize>().center = true;
        Text("AuthText", "", 0.5f, 0.07f, 60).AddComponent<AuthText>();
        var lbButton = new GameObject("PlayGamesButtons").AddComponent<LbButton>();
        lbButton.lbutton = Icon("LeaderboardButton", 0.2f, 0.1f, 192);
        lbButton.abutton = Icon("AchievementsButton", 0.8f, 0.1f, 192);
        // Both icons start inactive and are reachable only through LbButton's fields, not by Find.
        lbButton.lbutton.SetActive(false);
        lbButton.abutton.SetActive(false);
        Icon("Bird", 0.5f, 0.75f, 192).AddComponent<RandomBird>();
    }

    public static void MainScene()
    {
        Camera();
        new GameObject("PlayServices").AddComponent<PlayServices>();
        // Alpha 0 and inactive: the button counts as on screen only once it is active and its
        // alpha is above zero.
        var restart = Text("RestartButton", "restart", 0.5f, 0.3f, 0, 0);
        restart.AddComponent<ActionButton>().restartButton = true;
        restart.SetActive(false);
        var exit = Text("ExitButton", "menu", 0.5f, 0.15f, 0, 0);
        exit.AddComponent<ActionButton>();
        exit.SetActive(false);
        var board = new GameObject("ScoreBoard");
        board.AddComponent<ScoreBoard>();
        // Name and text pairs: i = 0 gives ScoreLabel "score" at y 0.8, and i = 3 gives Best "" at
        // 0.65, each 0.05 lower than the last, all with alpha 0.
        string[] boardTexts = { "ScoreLabel", "score", "Score", "", "BestLabel", "best", "Best", "" };
        for (int i = 0; i < 4; i++)
            Text(boardTexts[2 * i], boardTexts[2 * i + 1], 0.5f, 0.8f - 0.05f * i, 80, 0).transform.parent = board.transform;
        Icon("ScoreBoardBackground", 0.5f, 0.55f, 600, 0).transform.parent = board.transform;
        board.SetActive(false);
        var manager = new GameObject("GameManager");
        manager.AddComponent<StateManager>();
        manager.AddComponent<Environment>();
        var gui = manager.AddComponent<GameGUI>();
        gui.restartButton = restart;
        gui.exitButton = exit;
        gui.scoreBoard = board;
        new GameObject("BackgroundCircle");
        new GameObject("InnerCircle");
        // Scale 0.2 makes the player's trigger a 0.2 × 0.2 square at (0, 2). Body and Particles
        // carry no collider, so they never trigger.
        var player = Sprite("Player", null, new Vector3(0, 2), new Vector3(0.2f, 0.2f, 1));
        player.AddComponent<PlayerMovement>().color = new Color(1, 1, 1);
        player.AddComponent<BoundsChecker>();
        new GameObject("Body").transform.parent = player.transform;
        var particles = new GameObject("Particles");
        particles.transform.parent = player.transform;
        particles.AddComponent<ParticleSystem>();
        // The template that the obstacles are cloned from, outside the ring; its parts start empty.
        var obstacle = Sprite("Obstacle", null, new Vector3(10, 10), new Vector3(0.35f, 1, 1));
        obstacle.AddComponent<ObstacleController>();
        obstacle.AddComponent<ObstacleCollider>();
        // Zero y scale keeps these parts out of Triggers until it is set. The ±0.5 offsets put
        // them at the template's top and bottom edges. They share a root with Obstacle, so they
        // never trigger against it.
        Sprite("Top", obstacle, new Vector3(0, 0.5f), new Vector3(1, 0, 1)).AddComponent<PartCollider>();
        Sprite("Bottom", obstacle, new Vector3(0, -0.5f), new Vector3(1, 0, 1)).AddComponent<PartCollider>();
        Text("ScoreText", "0", 0.5f, 0.9f, 150);
        Text("TapToStartText", "tap to start", 0.5f, 0.3f, 100);
        new GameObject("Fade").AddComponent<FadeScript>().fadeIn = true;
    }

    static GameObject Camera()
    {
        var camera = new GameObject("Main Camera");
        camera.AddComponent<Camera>();
        camera.AddComponent<CameraBgColor>();
        return camera;
    }

    static GameObject Text(string name, string text, float x, float y, int fontSize = 0, float alpha = 1)
    {
        var o = new GameObject(name);
        o.transform.localPosition = new Vector3(x, y);
        var t = o.AddComponent<GUIText>();
        t.text = text;
        t.fontSize = fontSize;
        t.color = new Color(1, 1, 1, alpha);
        return o;
    }

    /// <summary>A square GUITexture of the given side, centred on its position; AutoTextureSize may size it instead.</summary>
    static GameObject Icon(string name, float x, float y, float side, float alpha = 1)
    {
        var o = new GameObject(name);
        o.transform.localPosition = new Vector3(x, y);
        var t = o.AddComponent<GUITexture>();
        t.texture = new Texture { name = name };
        // Inset x of −side/2 centres the square horizontally, and inset y of 0 puts its bottom
        // edge at the position: side 192 gives (−96, 0, 192, 192).
        t.pixelInset = new Rect(-side / 2, 0, side, side);
        t.color = new Color(1, 1, 1, alpha);
        return o;
    }

    /// <summary>An object of the world with a trigger collider.</summary>
    static GameObject Sprite(string name, GameObject parent, Vector3 position, Vector3 scale)
    {
        var o = new GameObject(name);
        // A null parent leaves the object as a root.
        o.transform.parent = parent ? parent.transform : null;
        o.transform.localPosition = position;
        o.transform.localScale = scale;
        o.AddComponent<Collider>();
        return o;
    }
}
