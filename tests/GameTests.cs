/*
 * Drives the game's scripts through Game.Build and Game.Step the way the host program does, then
 * checks the results through shared static fields and the scene's objects. These include position,
 * animator state, pause and help pages, game over, restart, mute and quit. Nearly all game state
 * is static, so NewGame resets it by hand before each scene load. Test parallelization is turned
 * off so that no two tests share those statics at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test runs the scripts through the example's scene and frame step, as the program joins them.
public class GameTests
{
    // A new game, loaded as the program loads it; the first Pause press resumes it.
    static void NewGame(bool resume = true)
    {
        ScoreManager.currentLevel = 1;
        AnnouncementManager.powerAnnouncement = 0;
        InputDetection.PS4_Controller = 0;
        // Statics outlive LoadScene, which here only clears the object list and rebuilds it, so
        // they are reset by hand.
        UIManager.paused = DoDeathAni.gameOver = GameOver.displayGameOver = TeleportHUD.playNotification = false;
        StormController.stormActive = Application.quitRequested = false;
        Input.joysticks = new string[0];
        // Two empty frames empty both "held" and "last", so no key left over from an earlier test
        // counts as held or as just released.
        Input.Frame(new string[0], new());
        Input.Frame(new string[0], new());
        SceneManager.build = Game.Build;
        SceneManager.LoadScene("mad1", LoadSceneMode.Single);
        // A new game starts frozen on the intro page, and this Pause press resumes it.
        if (resume) Run("Pause", "");
    }

    static void Run(params string[] lines) { foreach (var line in lines) Game.Step(line); }
    static void Frames(int count, string line) { for (int i = 0; i < count; i++) Game.Step(line); }
    static float X => Game.player.transform.position.x;
    static float Y => Game.player.transform.position.y;
    static int State => playerAni.anim.GetInteger("playerAniState");
    static string Shown => string.Join(",", Game.uiObjects.Where(o => o.activeSelf).Select(o => o.tag));

    [Fact]
    public void StartRunsTheFramesReadFromStandardInputUntilQuit()
    {
        NewGame();
        var output = new StringWriter();
        Console.SetOut(output);
        Console.SetIn(new StringReader("Pause\n3*RightArrow\nEscape\nRightArrow\n"));
        Game.frame = 0;
        Game.Main();
        // Frame 1 is the Pause. The three RightArrow frames move 0.07 each, reaching 0.21 at frame
        // 4, and Escape at frame 5 quits without moving. The last line is never read, and each
        // report is cut at " y=".
        Assert.Equal(new[] { "loaded mad1", "frame 1: x=0.00", "frame 4: x=0.21", "frame 5: x=0.21", "quit" },
            output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Select(l => l.Split(" y=")[0]));
    }

    [Fact]
    public void MoveTakesKeysAxesAndXboPadWithNegativeVerticalUp()
    {
        NewGame();
        Run("RightArrow");
        // One frame at deltaTime 1/60 moves 0.07.
        Assert.Equal(0.07f, X, 4);
        Run("Horizontal=-1", "DPad_Horizontal_XBO=-1", "UpArrow");
        Assert.Equal(-0.07f, X, 4);
        Assert.Equal(0.07f, Y, 4);
        // Y runs 0.07 → 0.14 → 0.07 → 0 → -0.07, so only the first item, Vertical=-1, moves up.
        Run("Vertical=-1", "DPad_Vertical_XBO=1", "DownArrow", "Vertical=1");
        Assert.Equal(-0.07f, Y, 4);
    }

    [Fact]
    public void Ps4PadSwapsTheDPadAxes()
    {
        NewGame();
        // With the pad named, the three frames end one step right and one step up.
        Run("pad=Wireless Controller", "DPad_Horizontal_PS4=1", "DPad_Horizontal_XBO=1", "DPad_Vertical_PS4=-1");
        Assert.Equal((0.07f, 0.07f), (X, Y));
        // After the pad is cleared, the two frames move X by one step in all, from 0.07 to 0.14.
        Run("pad=", "DPad_Horizontal_PS4=1", "DPad_Horizontal_XBO=1");
        Assert.Equal(0.14f, X, 4);
    }

    [Fact]
    public void BoundsHoldTheEdges()
    {
        NewGame();
        // 200 frames at 0.07 cover 14 units, past both the left and top edges. The 400 frames that
        // follow cover 28 units, past the 18.1-unit width.
        Frames(200, "LeftArrow,UpArrow");
        Assert.Equal((-10.1f, 5.5f), (X, Y));
        Frames(400, "RightArrow,DownArrow");
        Assert.Equal((8.0f, -3.4f), (X, Y));
    }

    [Fact]
    public void NoMovementWhileFrozenPausedOrOverButBoundsHold()
    {
        NewGame(resume: false);
        // The empty lines between presses are needed because a Pause held on consecutive frames
        // counts once. The first RightArrow falls in the frozen intro and the last in the pause,
        // so X stays 0.
        Run("RightArrow", "", "Pause", "", "Pause", "RightArrow");
        Assert.True(UIManager.paused);
        Assert.Equal(0f, X);
        Run("Pause", "touch=Toxin", "RightArrow");
        Assert.Equal(0f, X);
        // The player is placed outside the bounds after death, and one empty frame still clamps
        // it.
        Game.player.transform.position = new Vector3(20, 9, 0);
        Run("");
        Assert.Equal((8.0f, 5.5f), (X, Y));
    }

    [Fact]
    public void TeleportBoostsTheNextStepOnceTheCooldownAllowsFromLevelTwo()
    {
        NewGame();
        Frames(1300, "");
        Run("Teleport");
        Assert.False(TeleportHUD.playNotification);
        ScoreManager.currentLevel = 2;
        Frames(1190, "");
        Run("Teleport", "RightArrow");
        Assert.False(TeleportHUD.playNotification);
        Assert.Equal(0.07f, X, 4);
        Frames(20, "");
        Run("Teleport", "RightArrow", "RightArrow");
        Assert.True(TeleportHUD.playNotification);
        Assert.Equal(0.07f + 2.07f + 0.07f, X, 4);
        // 1215 counts the frames run after the level became 2: 1190, then 2, then 20, then 3.
        Assert.Equal(40 - 1215 / 60f + 20, PlayerController.teleportCoolDown, 2);
    }

    [Fact]
    public void AnimationStatesForDirectionsAbilitiesAndRelease()
    {
        NewGame();
        var states = new List<int>();
        foreach (var line in new[] { "RightArrow", "", "", "LeftArrow", "UpArrow", "Vertical=1", "Horizontal=1",
            "SpikePits", "Teleport", "FirePit", "Storm", "Shield", "" })
        {
            Run(line);
            states.Add(State);
        }
        // Each state is read after its own line. A released direction passes through 20 before
        // idle 10, and Vertical=1 gives 11.
        Assert.Equal(new[] { 21, 20, 10, 41, 31, 11, 21, 22, 24, 26, 28, 30, 10 }, states);
    }

    [Fact]
    public void HazardTagsKillOnceAndBringTheGameOverPage()
    {
        foreach (var tag in new[] { "Enemy1", "Enemy2", "Enemy3", "Fireball", "Spike Pit", "Fire Pit", "Storm", "Toxin" })
        {
            NewGame();
            // A Coin touch leaves the player idle at 10, unlike the hazards.
            Run("touch=Coin");
            Assert.Equal(10, State);
            Run("touch=" + tag);
            Assert.Equal(99, State);
            Assert.True(DoDeathAni.gameOver && GameOver.displayGameOver);
            Assert.Equal("Game Over,GrayOut", Shown);
            // Input after death leaves the state at 99.
            Run("RightArrow,Shield", "");
            Assert.Equal(99, State);
        }
    }

    [Fact]
    public void StartsFrozenWithTheIntroUntilTheFirstPause()
    {
        NewGame(resume: false);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Help Intro,GrayOut", Shown);
        Run("Pause");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("GrayOut", Shown);
    }

    [Theory]
    [InlineData(1, 0, "Help Intro")]
    [InlineData(1, 1, "Help Spike")]
    [InlineData(2, 1, "Help Teleport")]
    [InlineData(3, 0, "Help Fire Pit")]
    [InlineData(4, 0, "Help Storm")]
    public void PauseShowsTheHelpPageForTheLevel(int level, int announcement, string page)
    {
        NewGame();
        // Level and announcement are set in one frame, before the Pause press.
        Run($"level={level},announce={announcement}", "Pause");
        Assert.True(UIManager.paused);
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal($"Pause,Pause,{page},GrayOut", Shown);
        // A pending announcement of 1 becomes 2 once its page is shown, and 0 stays 0.
        Assert.Equal(announcement == 0 ? 0 : 2, AnnouncementManager.powerAnnouncement);
        // The empty line makes the second Pause a new press.
        Run("", "Pause");
        Assert.False(UIManager.paused);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("GrayOut", Shown);
    }

    [Fact]
    public void HelpPagesTurnAtLevelFiveAndStopAtEachEnd()
    {
        NewGame();
        Run("level=4", "Pause", "Next", "Back");
        Assert.Equal("Pause,Pause,Help Storm,GrayOut", Shown);
        Run("Pause", "level=5", "Pause");
        // At level 5 the GrayOut object is not among those shown.
        Assert.Equal("Pause,Pause,Help Shield", Shown);
        var pages = new List<string>();
        foreach (var button in new[] { "Back", "Next" })
            for (int i = 0; i < 6; i++)
            {
                Run(button, "");
                pages.Add(Shown.Split(',')[2]);
            }
        // Back steps five pages down to Intro and then stays there, and Next steps five pages up
        // to Shield and then stays there.
        Assert.Equal(new[] { "Help Storm", "Help Fire Pit", "Help Teleport", "Help Spike", "Help Intro", "Help Intro",
            "Help Spike", "Help Teleport", "Help Fire Pit", "Help Storm", "Help Shield", "Help Shield" }, pages);
    }

    [Fact]
    public void RestartAfterGameOverClearsTheStormAndStartsANewGame()
    {
        NewGame();
        var player = Game.player;
        // A Restart press during play leaves the same player object.
        Run("level=2", "Restart");
        Assert.Same(player, Game.player);
        var storm = Game.ui.GetComponent<UIManager>().stopStorm;
        StormController.stormActive = true;
        Run("touch=Enemy1", "Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Game Over,GrayOut", Shown);
        // Restart after death hides the storm's children, clears the storm and game-over flags,
        // and loads a new scene with a new player.
        Run("Restart");
        Assert.All(storm.transform.Cast<Transform>(), child => Assert.False(child.gameObject.activeSelf));
        Assert.False(StormController.stormActive || DoDeathAni.gameOver || GameOver.displayGameOver);
        Assert.NotSame(player, Game.player);
        Run("", "");
        Assert.False(DoDeathAni.gameOver || GameOver.displayGameOver);
        // The new game again starts frozen on the intro page.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("Help Intro,GrayOut", Shown);
        Run("Pause");
        Assert.Equal("GrayOut", Shown);
    }

    [Fact]
    public void MTogglesMute()
    {
        NewGame();
        var audio = Game.ui.GetComponent<AudioSource>();
        // M on two consecutive frames toggles once. An empty frame before the next M makes it a
        // new press, which unmutes.
        Run("M", "M");
        Assert.True(audio.mute);
        Run("", "M");
        Assert.False(audio.mute);
    }

    [Fact]
    public void EscapeAsksToQuit()
    {
        NewGame();
        // Escape only requests the quit, which Main then reports.
        Run("Escape");
        Assert.True(Application.quitRequested);
    }
}
