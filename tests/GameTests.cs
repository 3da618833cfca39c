/*
 * Tests drive the game as a script of text commands through Game.Command, such as "wait", "click",
 * "speed" and "key", and read back what the game reports on the console: scene loads, ads, sounds
 * and opened URLs. Each test gets a fresh instance, and its constructor routes the console into a
 * private writer before starting the game, so even startup output is captured. Run clears that
 * writer first, so each call returns only the text caused by its own commands. The helpers walk
 * the screens in order: splash, main menu, bike selection, instruction, then gameplay.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the game afresh and types the host's commands, as a user would.
public class GameTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own writer.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        // This must come before Game.Start, or whatever the game prints while starting would go to
        // the real console.
        Console.SetOut(output);
        // Static state outlives a test, so the chosen bike is reset to the first one before each
        // start.
        StaticVariables.SelectedBike = 1;
        Game.Start();
    }

    string Run(params string[] lines)
    {
        // Without this clear, a returned string would also hold output from earlier calls and
        // could satisfy a Contains check by accident.
        output.GetStringBuilder().Clear();
        Array.ForEach(lines, Game.Command);
        return output.ToString();
    }

    /// <summary>
    /// Unity's bool conversion of a GameObject is false for null, and GameObject.Find returns null
    /// for a missing or inactive object, so false means "not shown".
    /// </summary>
    static bool[] Shown(params string[] names) => Array.ConvertAll(names, n => (bool)GameObject.Find(n));

    static Transform Find(string name) => GameObject.Find(name).transform;

    static Transform Bike => GameObject.FindGameObjectWithTag("BikeMan").transform;

    static Image DamageBar => GameObject.Find("DamageBar").GetComponent<Image>();

    /// <summary>
    /// The main menu needs just over one second after the splash, and the extra 0.1 s lets the bike
    /// selection scene load.
    /// </summary>
    string ToBikeSelection() => Run("wait 1.1", "click Play", "wait 0.1");

    void ToGamePlay(int bike)
    {
        ToBikeSelection();
        // The loop presses forward bike - 1 times. For bike 3 it presses twice, and the 0.1 s
        // after each press lets the selection settle.
        for (int i = 1; i < bike; i++)
        {
            Run("click FarwardBtn", "wait 0.1");
        }
        // The 0.3 s wait covers the delay before the instruction scene loads, which comes after
        // 0.15 s and by 0.25 s.
        Run("click SelectionButton", "wait 0.3", "click Continue", "wait 0.1");
    }

    // Puts the bike 4 m before the first car (z 50) and rides at kmh.
    string RideIntoCar(int kmh, float seconds)
    {
        Bike.position = new Vector3(0, 0, 45);
        // At 90 km/h the bike covers 25 m/s, so in 0.5 s it travels 12.5 m, well past the 5 m gap.
        return Run("speed " + kmh, "wait " + seconds);
    }

    [Fact]
    public void SplashOpensMainMenuAfterOneSecond()
    {
        // The menu has not loaded at exactly 1 s, but it has by 1.1 s.
        Assert.DoesNotContain("scene: MainMenu", Run("wait 1"));
        Assert.Contains("scene: MainMenu", Run("wait 0.1"));
    }

    [Fact]
    public void MainMenuRestoresTimeAndPlayOpensBikeSelection()
    {
        Time.timeScale = 0.5f;
        Assert.Contains("ad: banner", Run("wait 2.1"));
        Assert.Equal(1, Time.timeScale);
        Run("click Play");
        // The loading screen is up and the music is stopped before the new scene arrives.
        Assert.Equal(new[] { true, false }, Shown("LoadingScreen", "Music"));
        Assert.Contains("scene: BikeSelection", Run("wait 0.1"));
    }

    [Fact]
    public void StoreButtonsOpenTheirAddresses()
    {
        string said = Run("wait 1.1", "click RateUs", "click MoreApps");
        Assert.Contains("open URL: " + StaticVariables.RateUs + "\nopen URL: " + StaticVariables.MoreApps, said);
    }

    [Fact]
    public void BikeSelectionStepsThroughFourBikes()
    {
        Assert.Contains("ad: interstitial", ToBikeSelection());
        Assert.Contains("no button BackwardBtn", Run("click BackwardBtn"));
        // Three forward presses reach the fourth and last bike, and the 3 s wait lets the camera
        // travel to its stand.
        Run("click FarwardBtn", "wait 0.1", "click FarwardBtn", "wait 0.1", "click FarwardBtn", "wait 3");
        Assert.Contains("no button FarwardBtn", Run("click FarwardBtn"));
        Assert.True(Vector3.Distance(Find("Main Camera").position, Find("BikePos4").position) < 1);
        Assert.Equal(new[] { false, false, false, true }, Shown("BikeSpecs1", "BikeSpecs2", "BikeSpecs3", "BikeSpecs4"));
        Run("click BackwardBtn");
        Assert.Equal(3, StaticVariables.SelectedBike);
    }

    [Fact]
    public void BackOpensMainMenuAndSelectionOpensInstructionLater()
    {
        ToBikeSelection();
        Assert.Contains("scene: MainMenu", Run("click Back", "wait 0.1"));
        Run("click Play", "wait 0.1", "click SelectionButton");
        Assert.Equal(new[] { true, false }, Shown("LoadingScreen", "Music"));
        Assert.DoesNotContain("scene:", Run("wait 0.15"));
        Assert.Contains("scene: instuction", Run("wait 0.1"));
    }

    [Fact]
    public void InstructionTypesOneLetterAtATimeWithKeySound()
    {
        ToBikeSelection();
        string said = Run("click SelectionButton", "wait 0.25");
        AutoType typing = GameObject.Find("Objective").GetComponent<AutoType>();
        Assert.Equal(typing.message.Substring(0, 1), typing.ObjectiveText.text);
        said += Run("wait 0.25");
        Assert.Equal(typing.message.Substring(0, 2), typing.ObjectiveText.text);
        // Splitting on a marker that occurs n times gives n + 1 pieces, so this counts two key
        // sounds.
        Assert.Equal(2, said.Split("sound: Keys").Length - 1);
    }

    [Fact]
    public void ContinueOpensGamePlayWithTheChosenBikeOnASpawnPoint()
    {
        ToGamePlay(3);
        Assert.Equal(new[] { false, false, true, false }, Shown("Motorbike1", "Motorbike2", "Motorbike3", "Motorbike4"));
        // The run starts at one of three spawn points, at z 0, 10 or 20.
        Assert.Contains(Bike.position.z, new[] { 0f, 10f, 20f });
        Run("wait 2");
        Assert.Equal(Find("Pivot").position.z - 10, Find("Main Camera").position.z, 0.01);
        Assert.Equal(Find("Pivot").position.y + 5, Find("Main Camera").position.y, 0.1);
    }

    [Fact]
    public void RidingShowsTheWholeMetres()
    {
        ToGamePlay(1);
        float start = Bike.position.z;
        Run("speed 50", "wait 3");
        // 50 km/h is 13.89 m/s, and over 3 s that is 41.67 m; the label drops the fraction and
        // shows a leading space.
        Assert.Equal(41.67, Bike.position.z - start, 0.05);
        Assert.Equal(" 41 Meters", GameObject.Find("Distance").GetComponent<Text>().text);
    }

    [Fact]
    public void FastHitEndsTheRunAndFreezesTimeTwoSecondsLater()
    {
        ToGamePlay(1);
        Assert.Contains("sound: CrashSound", RideIntoCar(90, 0.5f));
        // A fast hit at once fills the bar, hides the HUD and engine, and stops the camera
        // following, but the failed screen waits two seconds.
        Assert.Equal(new[] { false, false, false }, Shown("GamePlayUI", "Engine", "Levelfailedscreen"));
        Assert.Equal(1, DamageBar.fillAmount);
        Assert.False(GameObject.Find("Main Camera").GetComponent<SmoothFollowCS>().enabled);
        Assert.Contains("ad: interstitial", Run("wait 2"));
        Assert.Equal(new[] { true }, Shown("Levelfailedscreen"));
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void SlowHitsAddDamageUntilTheBarIsFull()
    {
        ToGamePlay(1);
        Assert.Contains("sound: LowCrashSound", RideIntoCar(60, 1));
        // Riding on at 69 km/h for 4 s plays no sound, and the bar keeps the 0.15 added by the one
        // slow hit.
        Assert.DoesNotContain("sound:", Run("speed 69", "wait 4"));
        Assert.Equal(0.15f, DamageBar.fillAmount);
        // Starting the bar at 0.95 means the next slow hit (+0.15) fills it, so that hit plays the
        // full crash sound, and after that a further hit plays nothing.
        DamageBar.fillAmount = 0.95f;
        Assert.EndsWith("sound: CrashSound\n", Run("speed 30", "wait 2"));
        Assert.DoesNotContain("sound:", RideIntoCar(30, 1));
    }

    [Fact]
    public void PauseFreezesAndResumeUndoesIt()
    {
        ToGamePlay(1);
        float z = Bike.position.z;
        // The speed command is given while paused, so the bike not moving shows that the pause
        // holds the ride.
        Run("click Pause", "speed 50", "wait 1");
        Assert.Equal(new[] { false, true, false }, Shown("GamePlayUI", "PauseScreen", "Engine"));
        Assert.Equal(z, Bike.position.z);
        Run("click Resume", "wait 1");
        Assert.Equal(new[] { true, false, true }, Shown("GamePlayUI", "PauseScreen", "Engine"));
        Assert.True(Bike.position.z > z);
    }

    [Fact]
    public void RestartReloadsARunThatStillEndsAndHomeRestoresTime()
    {
        ToGamePlay(1);
        // 2.5 s covers the crash plus the two-second delay, so the run has ended and time is
        // frozen before Restart.
        RideIntoCar(90, 2.5f);
        Assert.Contains("scene: GamePlay", Run("click Restart", "wait 0.1"));
        Assert.Equal(1, Time.timeScale);
        Assert.Contains("sound: CrashSound", RideIntoCar(90, 2.5f));
        Assert.Equal(0, Time.timeScale);
        Assert.Contains("scene: MainMenu", Run("click Home", "wait 0.1"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void KeyKWritesNumberedPngScreenshots()
    {
        ToGamePlay(1);
        Run("key k", "wait 0.1", "key k", "wait 0.1");
        foreach (string file in new[] { "testscreen-0.png", "testscreen-1.png" })
        {
            // The PNG signature, then the header's width 1280 and height 720.
            byte[] png = File.ReadAllBytes(file);
            // Bytes 16 to 23 of a PNG are the IHDR width and height, each a big-endian 32-bit
            // value.
            Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0, 0, 5, 0, 0, 0, 2, 208 }, png.Take(4).Concat(png.Skip(16).Take(8)));
            File.Delete(file);
        }
    }

    [Fact]
    public void BikeButtonsGiveControlToOneBikeOnly()
    {
        ToGamePlay(1);
        float z = Bike.position.z;
        // Once the third bike has control, the speed command no longer moves the bike found by
        // tag.
        Run("click Bike3", "speed 50", "wait 1");
        Assert.Equal(z, Bike.position.z);
        // The Bikes array is in bike order, so controls[2] belongs to the third bike.
        BikeControl[] controls = GameObject.FindObjectOfType<BikeSwitch>().Bikes.Select(b => b.GetComponent<BikeControl>()).ToArray();
        Assert.Equal(new[] { false, false, true, false }, controls.Select(c => c.activeControl));
        Assert.Equal(controls[2].transform, GameObject.Find("Main Camera").GetComponent<BikeCamera>().target);
        GameObject.FindObjectOfType<BikeSwitch>().CurrentBikeActive(4);
        Assert.DoesNotContain(controls, c => c.activeControl);
    }
}
