/*
 * Plays each scene through Engine with scripted taps, keys, axes and timed runs. It then checks
 * object state, PlayerPrefs, GameOverGUI's flag and the drawn list. The constructor runs before
 * every test and resets what the tests share. Tap and Escape run two frames so results reach the
 * drawn list, and Play picks a level as the picker does. Frames are 0.02 s, so Run(1) is 50
 * frames.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state and the game's statics are shared.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job of the game, played on the scenes as the example builds them.
/// </summary>
public class GameTests
{
    /// <summary>
    /// Input's axes and held buttons outlive each test, since Engine.Load clears objects but not
    /// Input, so each test starts with them at rest.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        GameOverGUI.levelComplete = false;
        Engine.Axis("Horizontal", 0);
        Engine.Axis("Vertical", 0);
        Engine.Button("Fire3", false);
    }

    // A tap, then one more frame so the screen shows its result.
    static void Tap(Rect r)
    {
        // GUI's scale is 1 on the stub's 1280 by 800 screen, so a rect's centre is also its screen
        // point; soundR (540, 320, 200, 80) is tapped at (640, 360).
        Engine.Tap(r.x + r.width / 2, r.y + r.height / 2);
        // The first frame's button takes the tap, and any scene load it asks for happens at that
        // frame's end; the second frame draws the outcome.
        Engine.Run(0.04f);
    }

    static void Escape()
    {
        Engine.Key(KeyCode.Escape);
        Engine.Run(0.04f);
    }

    /// <summary>
    /// Drawn lines read "kind style rect …", so the second word is the style's name.
    /// </summary>
    static bool Drawn(string style) { return Engine.drawn.Any(d => d.Split(' ')[1] == style); }

    static T Find<T>(string name) where T : class { return GameObject.Find(name).GetComponent<T>(); }

    // Chooses the level as the picker does, and presses OK on its instruction panel.
    static Transform Play(int level)
    {
        // levelNumber is set before Load so the level setup can read it; the frame then runs Start
        // and draws the instruction panel.
        LevelManager.levelNumber = level;
        Engine.Load("1");
        Engine.Frame();
        Tap(Find<LevelManager>("LevelManager").okR);
        return GameObject.Find("Player").transform;
    }

    [Fact]
    public void SplashOpensTheMenuFiveSecondsAfterItsFirstDraw()
    {
        Engine.Load("Loading");
        // After 245 frames the scene is still Loading; 10 more, reaching 5.1 s, open the menu.
        Engine.Run(4.9f);
        Assert.True(Drawn("splash"));
        Assert.Equal("Loading", Application.loadedLevelName);
        Engine.Run(0.2f);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }

    [Fact]
    public void MainMenuSoundInstructionsQuitDialogAndStart()
    {
        Engine.Load("MainMenu");
        Engine.Frame();
        MainMenuGUI menu = Find<MainMenuGUI>("MainMenu");
        AudioSource music = Find<AudioSource>("MainMenu");
        Assert.True(music.isPlaying);

        Tap(menu.soundR);
        Assert.Equal(0, PlayerPrefs.GetInt("gamesound"));
        Assert.False(music.isPlaying);
        Tap(menu.soundR);
        Assert.Equal(1, PlayerPrefs.GetInt("gamesound"));
        Assert.True(music.isPlaying);

        Tap(menu.instructR);
        Assert.True(Drawn("instructionsPanel"));
        Assert.False(Drawn("start"));
        Assert.False(music.isPlaying);
        Tap(menu.instructionPR);
        Assert.False(Drawn("instructionsPanel"));
        Assert.True(Drawn("start"));
        Assert.True(music.isPlaying);

        Escape();
        Assert.True(Drawn("quitDialog"));
        Assert.False(Drawn("start"));
        Tap(menu.noR);
        Assert.False(Drawn("quitDialog"));
        Assert.True(Drawn("start"));
        Assert.True(music.isPlaying);

        Tap(menu.startR);
        Assert.Equal("Levels", Application.loadedLevelName);
    }

    [Fact]
    public void PickerOpensOnlyLevelsWhoseKeyHoldsTheirNumber()
    {
        // Level3 holds 2 rather than 3, so level 3 stays locked like level 4, whose unset key
        // reads 0; only level 2 opens.
        PlayerPrefs.SetInt("Level2", 2);
        PlayerPrefs.SetInt("Level3", 2);
        Engine.Load("Levels");
        Engine.Frame();
        LevelsGUI picker = Find<LevelsGUI>("Levels");
        Assert.DoesNotContain("box lock " + picker.lockR2, Engine.drawn);
        Assert.Contains("box lock " + picker.lockR3, Engine.drawn);
        Assert.Contains("box lock " + picker.lockR4, Engine.drawn);

        Tap(picker.button3R);
        Assert.Equal("Levels", Application.loadedLevelName);
        Escape();
        Assert.Equal("MainMenu", Application.loadedLevelName);

        // picker still refers to the first Levels scene's script, but the builder gives the new
        // one the same rects.
        Engine.Load("Levels");
        Engine.Frame();
        Tap(picker.button2R);
        Assert.Equal("1", Application.loadedLevelName);
        Assert.Equal(2, LevelManager.sceneNumber);
    }

    [Fact]
    public void LevelSetupPlacesThePlayerShowsItsTargetAndHoldsControlsUntilOk()
    {
        LevelManager.levelNumber = 6;
        Engine.Load("1");
        Engine.Frame();
        Transform player = GameObject.Find("Player").transform;
        Assert.Equal(GameObject.Find("StartPoint2").transform.position, player.position);
        // Find gives null for inactive points, which the implicit bool turns into false, so only
        // Lev6 is active.
        Assert.Equal(new[] { 6 }, Enumerable.Range(1, 12).Where(n => GameObject.Find("Lev" + n)));
        Assert.Same(GameObject.Find("Lev6").transform, Find<arrowMovement>("Arrow").target);
        Assert.Equal(6, LevelManager.sceneNumber);
        Assert.True(Drawn("instructions2"));
        Assert.False(Drawn("instructions1"));

        Engine.Axis("Vertical", 1);
        // With Vertical held for 50 frames but no OK pressed, the player stays on StartPoint2.
        Engine.Run(1);
        Assert.Equal(GameObject.Find("StartPoint2").transform.position, player.position);
        Tap(Find<LevelManager>("LevelManager").okR);
        Engine.Run(1);
        Assert.False(Drawn("instructions2"));
        Assert.True(player.position.z > GameObject.Find("StartPoint2").transform.position.z);
    }

    [Fact]
    public void FlightDrivesForwardClimbsAndTurns()
    {
        Transform player = Play(1);
        Engine.Axis("Vertical", 1);
        Engine.Run(1);
        Assert.True(player.position.z > 1);
        Engine.Button("Fire3", true);
        Engine.Run(0.2f);
        Assert.True(player.position.y > 0.5f);
        Engine.Axis("Horizontal", 1);
        Engine.Run(2);
        Assert.True(player.eulerAngles.y > 10);
    }

    [Fact]
    public void BankAndPitchStopAtTheirLimitsAndEaseBack()
    {
        Play(1);
        Transform heli = GameObject.Find("Heli").transform;
        Engine.Axis("Vertical", 1);
        Engine.Axis("Horizontal", -1);
        // These are 300 frames of full input. The 3 in each Assert.Equal compares to three decimal
        // places: pitch is held at 20 degrees and bank at 25.
        Engine.Run(6);
        Assert.Equal(20, heli.eulerAngles.x, 3);
        Assert.Equal(25, GameObject.Find("Player").transform.eulerAngles.z, 3);
        Engine.Axis("Vertical", 0);
        Engine.Run(3);
        Assert.True(heli.eulerAngles.x < 2);
    }

    [Fact]
    public void PickupBoardingAndDelivery()
    {
        Transform player = Play(1);
        Transform lev = GameObject.Find("Lev1").transform;
        smoothFollow cam = Find<smoothFollow>("Main Camera");
        // Placing Player on Lev1 lets the next frame's contact check start the pickup.
        player.position = lev.position;
        Engine.Frame();
        GameObject person = GameObject.Find("Person1");
        Assert.Same(person.transform, cam.target);
        Assert.True(Drawn("black"));
        // Find succeeds only on active objects, so the hospital is active once the pickup starts.
        GameObject hospital = GameObject.Find("HospitalP1");
        Assert.Same(hospital.transform, Find<arrowMovement>("Arrow").target);
        Assert.Equal(0, PlayerPrefs.GetInt("Level2"));
        Assert.False(GameOverGUI.levelComplete);
        float far = Vector3.Distance(person.transform.position, lev.position);
        Engine.Run(0.5f);
        Assert.True(Vector3.Distance(person.transform.position, lev.position) < far - 0.4f);

        // The times add up as follows. The person is hidden 2 s after the pickup and still hidden
        // at 3.5 s. By 4.1 s it is shown again near the return spot, with Seated gone.
        Engine.Run(1.5f);
        Assert.False(person.activeSelf);
        Assert.Same(GameObject.Find("Seated").transform, cam.target);
        Engine.Run(1.5f);
        Assert.False(person.activeSelf);
        Engine.Run(0.6f);
        Assert.True(person.activeSelf);
        Assert.Null(GameObject.Find("Seated"));
        Assert.Same(person.transform, cam.target);
        Assert.True(Vector3.Distance(person.transform.position, Find<Man_Movement>("Pad1").returnPerson.transform.position) < 0.6f);

        player.position = hospital.transform.position;
        Engine.Frame();
        Assert.Equal(2, PlayerPrefs.GetInt("Level2"));
        Assert.True(GameOverGUI.levelComplete);
    }

    [Fact]
    public void LevelCompleteButtonReturnsToThePickerWithTheNextLevelOpen()
    {
        Transform player = Play(4);
        player.position = GameObject.Find("Lev4").transform.position;
        Engine.Frame();
        player.position = GameObject.Find("HospitalP1").transform.position;
        Engine.Run(0.04f);
        Assert.True(Drawn("levelComplete"));
        Tap(Find<GameOverGUI>("LevelManager").levelsR);
        Assert.False(GameOverGUI.levelComplete);
        Assert.Equal("Levels", Application.loadedLevelName);
        Assert.Contains("button level5 " + Find<LevelsGUI>("Levels").button5R, Engine.drawn);
    }

    [Fact]
    public void PedestrianTurnsBackAtTheEndOfItsWaypoints()
    {
        // levelNumber -1 is set before Load, and no separate first Frame is needed, since Run's
        // first frame sends Start.
        LevelManager.levelNumber = -1;
        Engine.Load("1");
        Transform walker = GameObject.Find("Pedestrian").transform;
        Vector3 end = GameObject.Find("Waypoint3").transform.position;
        Engine.Run(6.5f);
        Assert.True(Vector3.Distance(walker.position, end) < 2);
        Engine.Run(1.5f);
        Assert.True(Vector3.Distance(walker.position, end) > 5);
        // From Waypoint3 at x -35 the walker heads back toward Waypoint2 at x -20, along +x, which
        // is yaw 90; the 0 compares whole degrees.
        Assert.Equal(90, walker.eulerAngles.y, 0);
    }
}
