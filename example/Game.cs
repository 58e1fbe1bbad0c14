// The engine's part of the game: builds the scene "mad1", calls Start and Update, feeds input read
// from standard input, one frame a line, and prints what the scripts did.
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

public static class Game
{
    public static GameObject player, ui;
    public static List<GameObject> uiObjects;
    public static int frame;
    /// <summary>
    /// "Pause" appears twice, so two objects carry that tag, and a shown list reads "Pause,Pause".
    /// Report lists the active objects in this order.
    /// </summary>
    static readonly string[] uiTags = { "Pause", "Pause", "Game Over", "Help Intro", "Help Spike", "Help Teleport",
        "Help Fire Pit", "Help Storm", "Help Shield", "GrayOut" };

    // Builds the scene as the Unity scene "mad1" holds it, then starts every component.
    public static void Build(string name)
    {
        Console.WriteLine("loaded " + name);
        player = new GameObject();
        player.AddComponent<PlayerController>();
        player.AddComponent<playerAni>();
        player.AddComponent<Animator>();
        player.AddComponent<DoDeathAni>();
        player.AddComponent<GameOver>();
        var storm = new GameObject();
        // The storm gets two children so that StormController.DoStormChildList has something to
        // hide on restart.
        new GameObject().transform.SetParent(storm.transform);
        new GameObject().transform.SetParent(storm.transform);
        ui = new GameObject();
        ui.AddComponent<AudioSource>();
        ui.AddComponent<ScoreManager>();
        // stopStorm is wired here, before Start is sent, so UIManager already holds the storm's
        // controller during its own Start.
        ui.AddComponent<UIManager>().stopStorm = storm.AddComponent<StormController>();
        uiObjects = uiTags.Select(tag => new GameObject { tag = tag }).ToList();
        // Start goes to a copy of the scene list, because a List that gains items during foreach
        // throws.
        foreach (var o in GameObject.scene.ToArray()) o.SendMessage("Start");
    }

    // One frame: the line's input, the player's touches, then Update on every object.
    public static void Step(string line)
    {
        var keys = new List<string>();
        var axes = new Dictionary<string, float>();
        var touches = new List<string>();
        // A line holds comma-separated items. A bare name is a held key or button, and name=value
        // sets touch, pad, level, announce or else an axis. For example,
        // "RightArrow,Horizontal=-1" holds one key and sets one axis.
        foreach (var item in line.Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
        {
            var pair = item.Split('=', 2);
            if (pair.Length == 1) keys.Add(item);
            else if (pair[0] == "touch") touches.Add(pair[1]);
            else if (pair[0] == "pad") Input.joysticks = pair[1] == "" ? new string[0] : new[] { pair[1] };
            else if (pair[0] == "level") ScoreManager.currentLevel = int.Parse(pair[1]);
            else if (pair[0] == "announce") AnnouncementManager.powerAnnouncement = int.Parse(pair[1]);
            else axes[pair[0]] = float.Parse(pair[1], CultureInfo.InvariantCulture);
        }
        frame++;
        // Input.Frame keeps the previous frame's keys as "last". A key held on consecutive lines
        // is therefore a new press only on the first of them.
        Input.Frame(keys, axes);
        foreach (var tag in touches)
            player.SendMessage("OnTriggerEnter2D", new GameObject { tag = tag }.AddComponent<Collider2D>());
        foreach (var o in GameObject.scene.ToArray()) o.SendMessage("Update");
    }

    public static string Report()
    {
        var p = player.transform.position;
        return string.Format(CultureInfo.InvariantCulture,
            "frame {0}: x={1:0.00} y={2:0.00} state={3} paused={4} timeScale={5} shown=[{6}] muted={7} cooldown={8:0.00} notification={9} gameOver={10} displayGameOver={11}",
            frame, p.x, p.y, player.GetComponent<Animator>().GetInteger("playerAniState"), UIManager.paused, Time.timeScale,
            string.Join(",", uiObjects.Where(o => o.activeSelf).Select(o => o.tag)), ui.GetComponent<AudioSource>().mute,
            PlayerController.teleportCoolDown, TeleportHUD.playNotification, DoDeathAni.gameOver, GameOver.displayGameOver);
    }

    public static void Main()
    {
        // build must be set first, because LoadScene calls it right away.
        SceneManager.build = Build;
        SceneManager.LoadScene("mad1", LoadSceneMode.Single);
        for (string line; !Application.quitRequested && (line = Console.ReadLine()) != null;)
        {
            var parts = line.Split('*', 2);
            // A line "n*rest" runs rest for n frames, so "3*RightArrow" steps three times and
            // reports once. The loop stops early once quit is requested.
            for (int i = parts.Length == 2 ? int.Parse(parts[0]) : 1; i > 0 && !Application.quitRequested; i--) Step(parts[^1]);
            Console.WriteLine(Report());
        }
        if (Application.quitRequested) Console.WriteLine("quit");
    }
}
