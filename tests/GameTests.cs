/*
 * Drives the game's scripts through the example host: each test opens a scene by its index in the
 * host's list, runs frames and clicks, then reads printed lines, object state and statics. Scene 1
 * is the main menu, 2 to 11 are Level1 to Level10, and 12 is the level select. PlayerPrefs,
 * Time.timeScale and the scripts' static flags outlast a test, so each test sets the ones it
 * checks.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test lays out a scene through the example's scene list, runs frames and clicks the buttons as a player
// would, then checks what the player sees. The engine's state is static, so the tests run one at a time.
public class GameTests
{
    // a fresh load of the scene and its first frame, reached with time running as from the menus
    static void Open(int scene)
    {
        // Loading is built and then replaced before any frame runs, so its Start and banner never
        // fire here. Objects kept with DontDestroyOnLoad by earlier tests survive both loads.
        Host.Open();
        // Pause, game over and level complete leave timeScale at 0, and at 0 every wait would pass
        // no game time.
        Time.timeScale = 1;
        SceneManager.Load(scene);
        Run("wait 0.1");
    }

    // the host's commands, returning what they printed
    static string Run(params string[] commands)
    {
        TextWriter console = Console.Out;
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        try
        {
            foreach (string command in commands) Host.Command(command);
        }
        finally
        {
            Console.SetOut(console);
        }
        return output.ToString();
    }

    static GameObject Named(string name)
    {
        // Single fails the test when the name is missing or appears twice, instead of picking one.
        return SceneManager.objects.Single(o => o.name == name);
    }

    static T Script<T>()
    {
        return SceneManager.objects.SelectMany(o => o.GetComponents<T>()).First();
    }

    [Fact]
    public void OpeningTheGameShowsTheLoadingBannerAndGoesToTheMainMenu()
    {
        // A separate process runs the built example from scene 0 with fresh statics. In the first
        // of the two frames, Loading's Start prints the banner and asks for scene 1, which loads
        // at the end of that frame; show then reports scene 1.
        ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll")) { RedirectStandardInput = true, RedirectStandardOutput = true };
        using Process game = Process.Start(start);
        game.StandardInput.Write("wait 0.2\nshow\n");
        game.StandardInput.Close();
        string output = game.StandardOutput.ReadToEnd();
        game.WaitForExit();
        Assert.Contains("admob: show native banner Loading_large", output);
        Assert.Contains("scene 1 MainMenu", output);
    }

    [Fact]
    public void LockImagesFollowTheSavedProgress()
    {
        Open(1);
        for (int level = 2; level <= 10; level++) PlayerPrefs.SetInt("level" + level, level == 4 ? 1 : 0);
        Run("wait 0.1");
        // Range(2, 9) covers levels 2 to 10. Only level 4 is saved as unlocked, so only its lock
        // image is off.
        Assert.Equal(Enumerable.Range(2, 9).Select(level => level != 4), Enumerable.Range(2, 9).Select(level => Named("lockimage" + level).GetComponent<Image>().enabled));
    }

    [Fact]
    public void RemoveAllPlayerprefsLocksEveryLevelAgain()
    {
        Open(12);
        for (int level = 2; level <= 10; level++) PlayerPrefs.SetInt("level" + level, 1);
        Run("click removeAllPlayerprefs", "wait 0.1");
        Assert.All(Enumerable.Range(2, 9), level => Assert.True(Named("lockimage" + level).GetComponent<Image>().enabled));
    }

    [Fact]
    public void PlayGameOpensTheLevelSelectThroughLoadingWithItsMusicOff()
    {
        Open(1);
        Main.sound = true;
        // Over three frames, the click's load of Loading happens at the start of the first frame.
        // Loading's Start then asks for its target, which loads at the end of that frame, and the
        // next frame starts the new scene's scripts.
        string output = Run("click PlayGame", "wait 0.3");
        Assert.Contains("Loading_large", output);
        Assert.Equal(12, Application.loadedLevel);
        Assert.False(Named("sound2").activeSelf);
    }

    [Fact]
    public void ChoosingALevelOpensItsSceneResetsTheKillsAndStopsTheMenuMusic()
    {
        // Button i leads to scene i + 2, so levelOne opens Level1 at scene 2. The kill count
        // starts at 4 so its reset to 0 can be seen.
        string[] levels = { "levelOne", "levelTwo", "levelThree", "levelFour", "levelFive", "levelSix", "levelSeven", "levelEight", "levelNine", "levelTen" };
        for (int i = 0; i < levels.Length; i++)
        {
            Open(1);
            CharacterDamage.counter = 4;
            string output = Run("click " + levels[i], "wait 0.3");
            Assert.Contains("Loading_large", output);
            Assert.Equal(i + 2, Application.loadedLevel);
            Assert.Equal(0, CharacterDamage.counter);
            Assert.DoesNotContain(SceneManager.objects, o => o.name == "mainsound");
        }
    }

    [Fact]
    public void MenuButtonsGoBackOpenTheirAddressesAndSayLocked()
    {
        Open(12);
        // The clicks run with no frame between them, so BackButton's load waits for the final
        // frame. The "locked" message must be a line of its own.
        string output = Run("click RateUS", "click Moregames", "click PrivacyPolicy", "click LockButtonMessage", "click BackButton", "wait 0.1");
        Assert.Equal(1, Application.loadedLevel);
        Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.sniper", output);
        Assert.Contains("OpenURL https://play.google.com/store/apps/dev?id=0000000000000000000", output);
        Assert.Contains("OpenURL https://studio.example/privacy-policy/", output);
        Assert.Contains("locked", output.Split(Environment.NewLine));
    }

    [Fact]
    public void MenuMusicSurvivesLoadsKeepsOneCopyAndIsReplacedOnceDestroyed()
    {
        Open(1);
        // Taken before any load. The checks below use the engine's rule that a destroyed object
        // equals null.
        Sounds first = Sounds.playerInstance;
        Run("click PlayGame", "wait 0.3", "click BackButton", "wait 0.2");
        Assert.True(first != null && Sounds.playerInstance == first);
        Assert.Single(SceneManager.objects, o => o.name == "mainsound");
        Run("click levelOne", "wait 0.3", "click MianMenu", "wait 0.4");
        // After a level and MianMenu, the first copy is destroyed and a new mainsound object holds
        // the current instance.
        Assert.True(first == null);
        Assert.True(Sounds.playerInstance != null && Named("mainsound") == Sounds.playerInstance.gameObject);
    }

    [Fact]
    public void ALevelOpensOnItsDescriptionAndStartGameButtonStartsIt()
    {
        Open(3);
        Assert.True(Named("StarDescrtionPanel").activeSelf);
        Assert.All(new[] { "FireButton", "PausePanel", "CompletePanel", "GameoverPanel", "EndDescription" }, name => Assert.False(Named(name).activeSelf));
        // Thirty frames of 0.1 s at timeScale 1. Gametimer must round to 3.0 at one decimal place,
        // and the panel must sit between x -900 and -850.
        Run("click StartGameButton", "wait 3");
        Assert.InRange(Named("StarDescrtionPanel").transform.localPosition.x, -900, -850);
        Assert.Equal(3, Script<GamManager>().Gametimer, 1);
        Assert.True(Named("FireButton").activeSelf);
    }

    [Fact]
    public void HealthBarFollowsHealthAndRegenarateHealthRefillsItOnce()
    {
        Open(3);
        HealthText.helathamount = 0.6f;
        Run("wait 0.1");
        Assert.Equal(0.6f, Named("helathimage").GetComponent<Image>().fillAmount);
        Assert.False(Named("ArrowAnimation").activeSelf);
        HealthText.helathamount = 0.5f;
        Run("wait 0.1");
        Assert.True(Named("ArrowAnimation").activeSelf);
        // Cleared so the click can be seen to set it; the bar must then refill to 1. After this
        // use, a pause and resume leave HealthButton hidden, unlike the next test.
        FPSPlayer.increasehealth = false;
        Run("click RegenarateHealth", "wait 0.1");
        Assert.Equal(1, Named("helathimage").GetComponent<Image>().fillAmount);
        Assert.True(FPSPlayer.increasehealth);
        Run("click PauseButton", "click Resume");
        Assert.False(Named("HealthButton").activeSelf);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsItWithTheUnusedHealthButton()
    {
        Open(3);
        Run("click PauseButton");
        Assert.True(Named("PausePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.False(Named("HealthButton").activeSelf);
        Run("click Resume");
        Assert.False(Named("PausePanel").activeSelf);
        Assert.Equal(1, Time.timeScale);
        Assert.True(Named("HealthButton").activeSelf);
    }

    [Fact]
    public void GameOverShowsOneInterstitialThenItsPanelWithTimeStopped()
    {
        Open(3);
        GamManager.gameOver = true;
        // Nineteen frames (1.9 s) are too few for the panel. Two more frames pass 2 s and show it
        // with time stopped, and the ad line appears once across all 21 frames.
        string output = Run("wait 1.9");
        Assert.False(Named("GameoverPanel").activeSelf);
        output += Run("wait 0.2");
        Assert.True(Named("GameoverPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Single(output.Split(Environment.NewLine), line => line == "StartApp: show ad");
    }

    [Fact]
    public void LevelCompleteUnlocksTheNextLevelShowsResultsThenItsPanel()
    {
        // Scenes 2 to 10 are Level1 to Level9. Completing a level saves the next level's key:
        // finishing Level1 at scene 2 sets level2, the key that lock image 2 follows.
        for (int scene = 2; scene <= 10; scene++)
        {
            Open(scene);
            PlayerPrefs.SetInt("level" + scene, 0);
            GamManager.levelcomplete = true;
            Run("wait 0.1");
            Assert.Equal(1, PlayerPrefs.GetInt("level" + scene));
        }
        // Still in scene 10, two kills read as "2*100 =200".
        CharacterDamage.counter = 2;
        Run("wait 0.1");
        Assert.True(Named("EndDescription").activeSelf);
        Assert.False(Named("FireButton").activeSelf);
        Assert.Equal("2*100 =200", Named("Enimeskilled").GetComponent<Text>().text);
        Run("click EndGameButton", "wait 1.9");
        Assert.False(Named("CompletePanel").activeSelf);
        Run("wait 0.2");
        Assert.True(Named("CompletePanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
    }

    [Fact]
    public void RestartReloadsTheLevelWithTimeRunning()
    {
        Open(5);
        GamManager.gameOver = true;
        // The time that game over stopped must run again once Restart reloads scene 5 on its
        // description panel.
        Run("wait 2.1", "click Restart", "wait 0.3");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(1, Time.timeScale);
        Assert.False(Named("GameoverPanel").activeSelf);
        Assert.True(Named("StarDescrtionPanel").activeSelf);
    }

    [Fact]
    public void MianMenuGoesBackToTheMainMenu()
    {
        Open(3);
        Run("click MianMenu", "wait 0.3");
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void NextLevelGoesToTheLevelSelectWithItsMusicOn()
    {
        Open(3);
        // With Main.sound false, sound2 must be shown, whereas PlayGame with it true hides sound2.
        Main.sound = false;
        Run("click NextLevel", "wait 0.3");
        Assert.Equal(12, Application.loadedLevel);
        Assert.True(Named("sound2").activeSelf);
    }

    [Fact]
    public void WeaponButtonsSaveTheGunAndSwap()
    {
        Open(12);
        Run("click Weapon1");
        // Weapon1 saves gun 5 and Weapon2 saves gun 4, and each click swaps which of the two
        // buttons is shown.
        Assert.Equal(5, PlayerPrefs.GetInt("SelectedGun"));
        Assert.True(!Named("Weapon1Button").activeSelf && Named("Weapon2Button").activeSelf);
        Run("click Weapon2");
        Assert.Equal(4, PlayerPrefs.GetInt("SelectedGun"));
        Assert.True(Named("Weapon1Button").activeSelf && !Named("Weapon2Button").activeSelf);
    }

    [Fact]
    public void PatrolMovesTowardItsWaypointAndLoopsBackAfterTheLast()
    {
        Open(2);
        WayPoints patrol = Script<WayPoints>();
        patrol.transform.position = new Vector3(0, 0, 0);
        Run("wait 0.1");
        Assert.Equal(new Vector3(0.5f, 0, 0), patrol.transform.position);
        // Standing on the last of the three waypoints, the index must wrap to 0.
        patrol.currentIndex = 2;
        patrol.transform.position = patrol.wayPoints[2].transform.position;
        Run("wait 0.1");
        Assert.Equal(0, patrol.currentIndex);
    }

    [Fact]
    public void Level9VehiclesParkInPhase2AndTheAnimatorIsSwappedOnce()
    {
        Open(10);
        Level9 level9 = Script<Level9>();
        Animator animator = level9.GetComponent<Animator>();
        Run("wait 0.5");
        Assert.Equal(new Vector3(0, 0, 0), level9.truckmovement.transform.position);
        Level9.Level9phase2 = true;
        Run("wait 0.1");
        Assert.True(animator.runtimeAnimatorController == level9.anim);
        // Cleared after the first swap, so any second assignment during the next 3 s would show.
        // By then both vehicles must stand on their park positions.
        animator.runtimeAnimatorController = null;
        Run("wait 3");
        Assert.True(animator.runtimeAnimatorController == null);
        Assert.Equal(level9.parkpostiton1.transform.position, level9.truckmovement.transform.position);
        Assert.Equal(level9.ambulanceparkposition.transform.position, level9.ambulance.transform.position);
    }

    [Fact]
    public void CrouchShowsMaxHidderAndHidegernadeHidesTheGrenadeButton()
    {
        Open(2);
        Ironsights.mycrouched = true;
        stopshootoncrounch.hidegernade = true;
        Run("wait 0.1");
        Assert.True(Named("MaxHidder").activeSelf);
        Assert.False(Named("gernadebutton").activeSelf);
        Ironsights.mycrouched = false;
        stopshootoncrounch.hidegernade = false;
        Run("wait 0.1");
        Assert.False(Named("MaxHidder").activeSelf);
        Assert.True(Named("gernadebutton").activeSelf);
    }

    /// <summary>
    /// Each row gives the timer, inventory, magazine, fired text and points. In every row, fired
    /// plus inventory plus magazine is 1030. Points go from 300 at 10 s with 5 fired to 50 at 200 s
    /// with 15 fired.
    /// </summary>
    [Theory]
    [InlineData(10, 1000, 25, "5", 300)]
    [InlineData(10, 1000, 10, "20", 250)]
    [InlineData(40, 1000, 10, "20", 200)]
    [InlineData(60, 960, 30, "40", 100)]
    [InlineData(200, 990, 25, "15", 50)]
    public void MissionPointsFollowTimeAndBulletsFired(float timer, int inventory, int magazine, string fired, int points)
    {
        Open(2);
        Script<GamManager>().Gametimer = timer;
        GamManager.bulletsleftInInventry = inventory;
        GamManager.bulletsLeftInMagzine = magazine;
        CharacterDamage.counter = 1;
        GamManager.headshotcounter = 1;
        GamManager.levelcomplete = true;
        Run("wait 0.1");
        // The timer shows one decimal followed by " Sec", so 10 reads "10.0 Sec". Rewards are the
        // points plus 200 with one kill and one headshot.
        Assert.Equal(timer.ToString("f1") + " Sec", Named("timetaken").GetComponent<Text>().text);
        Assert.Equal(fired, Named("Numberofbulletsfired").GetComponent<Text>().text);
        Assert.Equal(points.ToString(), Named("MissionPoints").GetComponent<Text>().text);
        Assert.Equal((points + 200).ToString(), Named("rewards").GetComponent<Text>().text);
    }
}
