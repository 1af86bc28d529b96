// Stands in for the Unity editor: builds the scenes in code and plays them a line of input at a time.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Runs the game from text: Start builds the first scene, then Step reads each input line as a
// frame count, a horizontal axis, key presses or calls to script methods. It advances that many
// engine frames and reports the scene, time scale, active objects' positions and on-screen text.
// Each scene is a method registered by name, and Menu and Level build theirs from GameObjects and
// components set up in code.
Game.Start();
for (string line; !Application.hasQuit && (line = Console.ReadLine()) != null;) Console.WriteLine(Game.Step(line));

public static class Game
{
    public static void Start()
    {
        (Time.timeScale, Pause.GameIsPause) = (1, false);
        // Array order is the build index, so MainMenu at 0 is what Start loads; SampleScene and
        // Obychenie share one layout.
        SceneManager.scenes = new (string, Action)[] { ("MainMenu", Menu), ("SampleScene", () => Level("Finish")), ("Obychenie", () => Level("Finish")), ("2Scene", () => Level("Finish2")), ("Final", Menu) };
        SceneManager.LoadScene(0);
        // Load builds the queued scene at once, so the first Step already finds the menu.
        SceneManager.Load();
    }

    public static string Step(string line)
    {
        float axis = 0;
        int frames = 1;
        KeyCode[] keys = { };
        // In "right 50 space" the player holds right for 50 frames with Space down on the first.
        // Any other word calls a public parameterless method on the first live script that has
        // one, such as Zap on the menu.
        foreach (var word in line.Split())
            if (int.TryParse(word, out var n)) frames = n;
            else if (word is "left" or "right") axis = word == "left" ? -1 : 1;
            else if (Enum.TryParse<KeyCode>(word, true, out var key)) keys = keys.Append(key).ToArray();
            else foreach (var s in Engine.Each<MonoBehaviour>()) if (s.GetType().GetMethod(word, Type.EmptyTypes) is { } m) { m.Invoke(s, null); break; }
        for (int i = 0; i < frames; i++) Engine.Frame(axis, i == 0 ? keys : new KeyCode[0]);
        return SceneManager.GetActiveScene().name + " " + Time.timeScale + string.Concat(Engine.objects.Where(g => g.activeSelf)
            .Select(g => $" {g.name}({g.transform.position.x:0.##},{g.transform.position.y:0.##})")) + " " + GUI.text.Replace('\n', ' ');
    }

    static void Menu() => Put("Canvas", 0).AddComponent<Zapysk>();

    static GameObject Put(string name, float x, float width = 0, bool trigger = false, float y = 0, GameObject parent = null)
    {
        // The tag copies the name so FindGameObjectWithTag finds objects by name; the parent is
        // then set before the position, so x and y are world coordinates turned into the parent's
        // local space.
        var g = new GameObject(name) { tag = name };
        (g.transform.parent, g.transform.position) = (parent?.transform, new Vector3(x, y, 0));
        if (width > 0) { var c = g.AddComponent<Collider2D>(); (c.size, c.isTrigger) = (new Vector2(width, 1), trigger); }
        return g;
    }

    static void Level(string exit)
    {
        Put("floor", 0, 400, y: -1).layer = 8;
        var p = Put("Player", 0, 1);
        p.AddComponent<Rigidbody2D>();
        p.AddComponent<Animator>();
        p.AddComponent<player>().layerMask = 1 << 8;
        Put("ground", 0, y: -0.6f, parent: p);
        var shot = Put("bullet", 0, 0.2f, true);
        // Instantiate remaps rb to each copy's own body; the inactive template itself never moves
        // or collides.
        shot.AddComponent<bullet>().rb = shot.AddComponent<Rigidbody2D>();
        shot.SetActive(false);
        var w = p.AddComponent<weapon>();
        (w.bullet, w.firePoint) = (shot.transform, Put("firePoint", 1, parent: p).transform);
        var e = Put("Enemy", 12, 1);
        e.AddComponent<Animator>();
        var ai = e.AddComponent<patrool>();
        (ai.point, ai.speed, ai.stopDis, ai.PatroolSize) = (Put("point", 12).transform, 4, 3, 3);
        foreach (var (name, x) in new[] { ("mana", -3), ("life", -5), ("Deth", -10), (exit, 30) }) Put(name, x, 1, true);
        var cam = Put("MainCamera", 0);
        cam.AddComponent<Camera>();
        var c = cam.AddComponent<camera>();
        c.player = p;
        // The float cast is needed: SetValue throws for a boxed int on a float field.
        foreach (var (f, v) in new[] { ("leftLimit", -5), ("rightLimit", 40), ("upLimit", 10) })
            typeof(camera).GetField(f, Engine.All).SetValue(c, (float)v);
        var bg = Put("background", 0);
        bg.AddComponent<LoopingBackground>().backgroundSize = 24;
        for (int i = -1; i < 2; i++) Put("layer" + i, i * 24, parent: bg);
        var menu = Put("pauseMenu", 0);
        menu.SetActive(false);
        cam.AddComponent<Pause>().pauseMenuUI = menu;
    }
}
