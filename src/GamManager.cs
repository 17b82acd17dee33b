/*
 * Runs one level's in-game UI and its end-of-level flow. Start resets the shared static flags and
 * shows the start description. Update then runs every frame: it advances the timer once the player
 * has pressed start, copies health into the health bar, and reacts to the gameOver or
 * levelcomplete flags set by other scripts. On game over it shows one interstitial ad and
 * schedules the game-over panel. On completion it records the level as unlocked, fills in the
 * score texts and, after the end button is pressed, schedules the complete panel. Button handlers
 * switch panels, Time.timeScale and static state, and leave through the "Loading" scene with
 * Loading.leveltoload set.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using Heyzap;
using StartApp;
using DG.Tweening;
using UnityEngine.Advertisements;

public class GamManager : MonoBehaviour
{
    public GameObject PausePanel;
    public GameObject CompletePanel;

    //gameover

    public GameObject GameoverPanel;
    public GameObject StarDescrtionPanel;
    public GameObject EndDescription;
    public GameObject FireButton;
    public GameObject HealthButton;
    public GameObject ArrowAnimation;
    //Text
    public Text Enimeskilled;
    public Text timetaken;
    public Text Numberofbulletsfired;
    public Text Headshots;
    public Text rewards;
    public Text MissionPoints;

    /// <summary>
    /// Static so other scripts can raise it; Start and the navigation methods set it back to false
    /// because statics keep their values across scene loads.
    /// </summary>
    public static bool levelcomplete = false;

    public static bool gameOver = false;


    /// <summary>
    /// Set by EndGameButton; while it is true during completion, Update slides the end panel away
    /// and schedules LevelComplete.
    /// </summary>
    public bool showgamecomplete = false;
    public Image HealthBackground;
    public Image helathimage;
    public static bool gotomainmenu = false;


    //helath button state
    public static bool healthbuttonstate = false;

    /// <summary>
    /// Set by StartGameButton; Gametimer only counts while this is true and the level is not
    /// complete.
    /// </summary>
    public bool hidestartdescription = false;

    public float Gametimer = 0;
    /// <summary>
    /// Ammo counts written elsewhere; Update reads them at completion to work out shots fired,
    /// taking a 1000-round inventory and a 30-round magazine as the full amounts.
    /// </summary>
    public static int bulletsleftInInventry;
    public static int bulletsLeftInMagzine;
    public static int headshotcounter;

    int totallbulletsfired;
    int totallEnemieskilled;
    int totallrewardpoints;
    public static int levelcounter = 0;

    public Text NumberofGernade;

    /// <summary>
    /// once and native let the game-over interstitial and native banner be requested a single time,
    /// because Update keeps entering the gameOver branch every frame.
    /// </summary>
    bool once;
    bool native;

    FPSRigidBodyWalker fpswalker = new FPSRigidBodyWalker();
    FPSPlayer fpsplayer = new FPSPlayer();


    /// <summary>
    /// Sets healthbuttonstate to true, which gives one health regeneration per load of this scene.
    /// </summary>
    void Start()
    {
        // Removes the native banner placed under the "Loading_large" name.
        Admob.Instance().removeNativeBanner("Loading_large");

        showgamecomplete = false;

        hidestartdescription = false;

        gotomainmenu = false;

        helathimage.fillAmount = 1;

        StarDescrtionPanel.SetActive(true);
        EndDescription.SetActive(false);
        FireButton.SetActive(false);

        PausePanel.SetActive(false);
        CompletePanel.SetActive(false);
        GameoverPanel.SetActive(false);



        gameOver = false;
        levelcomplete = false;
        healthbuttonstate = true;

        ArrowAnimation.SetActive(false);
    }

    void Update()
    {

        // The arrow shows at or below half health, so exactly 0.5 shows it and 0.51 hides it.
        if (HealthText.helathamount > 0.5f)
            ArrowAnimation.SetActive(false);
        else
            ArrowAnimation.SetActive(true);




        /// show start game description
        if (hidestartdescription == true && !levelcomplete)
        {
            // Starts a one-second tween of the start panel to local x -900, issued again every
            // frame while this branch runs.
            StarDescrtionPanel.transform.DOLocalMoveX(-900, 1, false);
            Gametimer = Gametimer + Time.deltaTime;

        }

        if (gameOver)
        {


            //ads
            if (!native)
            {
                print("game over native");
                Admob.Instance().showNativeBannerRelative(new AdSize(280, 260), AdPosition.MIDDLE_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "General_Large");
                native = true;
            }

            // The first ready provider is shown. The StartApp fallback is shown without a
            // readiness check. Every branch sets once, so at most one ad per game over.
            if (!once)
            {
                if (HZInterstitialAd.isAvailable())
                {
                    HZInterstitialAd.show();
                    once = true;
                }
                else if (Advertisement.IsReady())
                {
                    Advertisement.Show();
                    once = true;
                }
                else if (AppLovin.HasPreloadedInterstitial())
                {
                    AppLovin.ShowInterstitial();
                    AppLovin.PreloadInterstitial();
                    once = true;
                }
                else
                {
                    StartAppWrapper.showAd();
                    StartAppWrapper.loadAd();
                    once = true;
                }
            }

            // Gameover runs two seconds later in scaled time; it sets Time.timeScale to 0, which
            // halts the countdowns of later calls.
            Invoke("Gameover", 2);
            HealthButton.SetActive(false);
            stopshootoncrounch.hidegernade = true;
        }
        // Runs every frame while levelcomplete is true. It writes the unlock key "levelN" = 1 for
        // scene indices 2 to 10; any other index writes no key.
        if (levelcomplete)
        {
            HealthButton.SetActive(false);
            stopshootoncrounch.hidegernade = true;
            if (Application.loadedLevel == 2)
            {
                PlayerPrefs.SetInt("level2", 1);
            }
            if (Application.loadedLevel == 3)
            {
                PlayerPrefs.SetInt("level3", 1);
            }
            if (Application.loadedLevel == 4)
            {
                PlayerPrefs.SetInt("level4", 1);
            }
            if (Application.loadedLevel == 5)
            {
                PlayerPrefs.SetInt("level5", 1);
            }
            if (Application.loadedLevel == 6)
            {
                PlayerPrefs.SetInt("level6", 1);
            }
            if (Application.loadedLevel == 7)
            {
                PlayerPrefs.SetInt("level7", 1);
            }
            if (Application.loadedLevel == 8)
            {
                PlayerPrefs.SetInt("level8", 1);
            }
            if (Application.loadedLevel == 9)
            {
                PlayerPrefs.SetInt("level9", 1);
            }
            if (Application.loadedLevel == 10)
            {
                PlayerPrefs.SetInt("level10", 1);
            }

            FireButton.SetActive(false);
            //show gamecomplete screen
            //kill
            totallEnemieskilled = CharacterDamage.counter;

            Enimeskilled.text = CharacterDamage.counter.ToString() + "*100 =" + totallEnemieskilled * 100;

            //time
            timetaken.text = Gametimer.ToString("f1") + " Sec";

            //headshots
            Headshots.text = headshotcounter.ToString() + "*100=" + headshotcounter * 100;

            //bullets used
            if (bulletsleftInInventry == 1000)
            {
                totallbulletsfired = 30 - bulletsLeftInMagzine;
                Numberofbulletsfired.text = totallbulletsfired.ToString();
            }
            else
            {
                totallbulletsfired = 1000 - bulletsleftInInventry + (30 - bulletsLeftInMagzine);
                Numberofbulletsfired.text = totallbulletsfired.ToString();

            }

            //star count

            if (Gametimer < 30 && totallbulletsfired < 15)
            {
                MissionPoints.text = 300.ToString();

                totallrewardpoints = 300 + (totallEnemieskilled * 100) + (headshotcounter * 100);

                rewards.text = totallrewardpoints.ToString();


            }
            else if (Gametimer < 30 && totallbulletsfired >= 15 && totallbulletsfired < 30)
            {
                MissionPoints.text = 250.ToString();

                totallrewardpoints = 250 + (totallEnemieskilled * 100) + (headshotcounter * 100);

                rewards.text = totallrewardpoints.ToString();


            }
            else if (Gametimer > 30 && Gametimer < 50 && totallbulletsfired >= 15 && totallbulletsfired < 30)
            {
                MissionPoints.text = 200.ToString();


                totallrewardpoints = 200 + (totallEnemieskilled * 100) + (headshotcounter * 100);

                rewards.text = totallrewardpoints.ToString();

            }
            else if (Gametimer > 50 && Gametimer < 100 && totallbulletsfired >= 30 && totallbulletsfired < 60)
            {
                MissionPoints.text = 100.ToString();

                totallrewardpoints = 100 + (totallEnemieskilled * 100) + (headshotcounter * 100);

                rewards.text = totallrewardpoints.ToString();


            }
            else
            {
                MissionPoints.text = 50.ToString();

                totallrewardpoints = 50 + (totallEnemieskilled * 100) + (headshotcounter * 100);

                rewards.text = totallrewardpoints.ToString();


            }

            // Stays active every frame until the end button sets showgamecomplete.
            EndDescription.SetActive(true);

            if (showgamecomplete == true)
            {
                // Tween and Invoke repeat each frame while the flag holds; LevelComplete shows its
                // panel two scaled seconds after the first call.
                EndDescription.transform.DOLocalMoveX(1000, 1, false);

                Invoke("LevelComplete", 2);


            }

        }

        // The fill follows HealthText.helathamount each frame, which is written as 1 for full
        // health.
        helathimage.fillAmount = HealthText.helathamount;
    }



    /// <summary>
    /// Shows the game-over panel, freezes time and hides the health bar; Restart and MianMenu leave
    /// this state by loading the Loading scene.
    /// </summary>
    public void Gameover()
    {

        GameoverPanel.SetActive(true);

        Time.timeScale = 0;
        helathimage.enabled = false;
        HealthBackground.enabled = false;



    }

    /// <summary>
    /// Tries Unity Ads first, then AppLovin, Heyzap and StartApp. It resets the kill counter and
    /// levelcounter to zero and freezes time behind the complete panel.
    /// </summary>
    public void LevelComplete()
    {
        Admob.Instance().showNativeBannerRelative(new AdSize(280, 260), AdPosition.MIDDLE_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "General_Large");

        if (Advertisement.IsReady())
            Advertisement.Show();
        else
        {
            if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();
            }

            else if (HZInterstitialAd.isAvailable())
                HZInterstitialAd.show();
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }


        }

        CompletePanel.SetActive(true);

        Time.timeScale = 0;
        helathimage.enabled = false;
        HealthBackground.enabled = false;

        CharacterDamage.counter = 0;
        levelcounter = 0;



    }

    /// <summary>
    /// Ad order here is Unity Ads, Heyzap, AppLovin, then StartApp. The health button is hidden
    /// only if the regeneration is unused, so Resume can bring it back. Setting timeScale to 0
    /// halts scaled-time movement until Resume.
    /// </summary>
    public void PauseButton()
    {

        Admob.Instance().showNativeBannerRelative(new AdSize(280, 260), AdPosition.MIDDLE_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "General_Large");

        if (Advertisement.IsReady())
            Advertisement.Show();
        else
        {
            if (HZInterstitialAd.isAvailable())
                HZInterstitialAd.show();
            else if (AppLovin.HasPreloadedInterstitial())
            {
                AppLovin.ShowInterstitial();
                AppLovin.PreloadInterstitial();

            }
            else
            {
                StartAppWrapper.showAd();
                StartAppWrapper.loadAd();
            }
        }

        if (healthbuttonstate == true)
        { HealthButton.SetActive(false); }

        stopshootoncrounch.hidegernade = true;

        PausePanel.SetActive(true);
        Time.timeScale = 0;
        helathimage.enabled = false;
        HealthBackground.enabled = false;
    }

    /// <summary>
    /// Reverses PauseButton: removes the native banner, restores grenades, health bar and time, and
    /// shows the health button only while the regeneration is unused.
    /// </summary>
    public void Resume()
    {
        Admob.Instance().removeNativeBanner("General_Large");
        stopshootoncrounch.hidegernade = false;
        helathimage.enabled = true;
        HealthBackground.enabled = true;
        Time.timeScale = 1;
        PausePanel.SetActive(false);


        if (healthbuttonstate == false)
        {
            HealthButton.SetActive(false);
        }
        else
        {
            HealthButton.SetActive(true);
        }



    }
    /// <summary>
    /// Clears kills and end flags and restores time, sets levelcounter to the current scene index
    /// minus one, and sets Loading.leveltoload from Application.loadedLevel to bring back this
    /// level.
    /// </summary>
    public void Restart()
    {
        Admob.Instance().removeNativeBanner("General_Large");
        CharacterDamage.counter = 0;
        levelcounter = Application.loadedLevel - 1;
        gameOver = false;
        levelcomplete = false;
        GameoverPanel.SetActive(false);
        CompletePanel.SetActive(false);
        Time.timeScale = 1;

        AI.targetVisible = false;
        Application.LoadLevel("Loading");

        helathimage.fillAmount = 1;
        HealthText.helathamount = 1;
        print("restarting game");
        Loading.leveltoload = Application.loadedLevel;

    }
    /// <summary>
    /// Sends the Loading scene to scene index 1 after clearing the end flags and refilling health.
    /// </summary>
    public void MianMenu()
    {
        Admob.Instance().removeNativeBanner("General_Large");
        gameOver = false;
        levelcomplete = false;
        GameoverPanel.SetActive(false);
        CompletePanel.SetActive(false);
        HealthText.helathamount = 1;
        HealthText.helathamount = 1;
        helathimage.enabled = false;
        HealthBackground.enabled = false;
        AI.targetVisible = false;
        Loading.leveltoload = 1;
        AI.targetVisible = false;
        Application.LoadLevel("Loading");

    }

    /// <summary>
    /// Always sends the Loading scene to index 12, whatever the current level, and sets Main.sound
    /// to true.
    /// </summary>
    public void NextLevel()
    {
        Admob.Instance().removeNativeBanner("General_Large");

        Main.sound = true;
        gameOver = false;
        levelcomplete = false;
        GameoverPanel.SetActive(false);
        CompletePanel.SetActive(false);
        HealthText.helathamount = 1;
        HealthText.helathamount = 1;
        helathimage.enabled = false;
        HealthBackground.enabled = false;
        AI.targetVisible = false;
        Loading.leveltoload = 12;
        Application.LoadLevel("Loading");
    }

    /// <summary>
    /// Starts the level: the timer begins counting in Update and the fire button appears.
    /// </summary>
    public void StartGameButton()
    {
        Admob.Instance().removeNativeBanner("General_Large");

        hidestartdescription = true;
        FireButton.SetActive(true);

    }

    /// <summary>
    /// Lets Update slide the end description away and schedule LevelComplete.
    /// </summary>
    public void EndGameButton()
    {
        showgamecomplete = true;

    }

    /// <summary>
    /// Refills health to 1 and sets FPSPlayer.increasehealth. Clearing healthbuttonstate keeps the
    /// button hidden after later resumes, allowing one use until Start runs again.
    /// </summary>
    public void RegenarateHealth()
    {
        HealthText.helathamount = 1;
        FPSPlayer.increasehealth = true;

        healthbuttonstate = false;
        HealthButton.SetActive(false);
    }

}
