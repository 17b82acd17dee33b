/*
 * Drives the level-select menu. It shows a native banner, locks every level image, and then each
 * frame unlocks the levels whose PlayerPrefs key equals 1. The level handlers remove the banner,
 * reset static counters, destroy the object named mainsound, store a target scene index in
 * Loading.leveltoload and load the scene named Loading. Other handlers open store and privacy
 * pages, return to MainMenu or clear the unlock keys.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using DG.Tweening;
using admob;

public class Main : MonoBehaviour {
    /// <summary>
    /// Static, so the value persists across scene loads; PlayGame sets it to false.
    /// </summary>
    public static bool sound;
    public Image lockimage2, lockimage3, lockimage4, lockimage5, lockimage6, lockimage7, lockimage8, lockimage9, lockimage10;

    void Start () {
        
        // Removes the banner named Loading_large, then shows this menu's 280 by 260 banner under
        // the name Main_Large, which is the name the level handlers use to remove it.
        admob.Admob.Instance().removeNativeBanner("Loading_large");
        admob.Admob.Instance().showNativeBannerRelative(new AdSize(280, 260), AdPosition.MIDDLE_LEFT, 0, "ca-app-pub-0000000000000000/0000000000", "Main_Large");
        // Time.timeScale is global and survives scene changes, so it is reset to 1 in case an
        // earlier scene left it paused or slowed.
        Time.timeScale = 1;
        // All nine locks start visible, and the first Update hides the ones already unlocked.
        lockimage2.enabled = true;
        lockimage3.enabled = true;
        lockimage4.enabled = true;
        lockimage5.enabled = true;
        lockimage6.enabled = true;
        lockimage7.enabled = true;
        lockimage8.enabled = true;
        lockimage9.enabled = true;
        lockimage10.enabled = true;

    }

    // Update is called once per frame

    void Update () {

        // GetInt returns 0 for a missing key, so a level that was never unlocked stays locked;
        // only the exact value 1 unlocks it. Checking every frame lets removeAllPlayerprefs take
        // effect at once.
        if (PlayerPrefs.GetInt("level2") == 1)
        {
            lockimage2.enabled = false;
        }
        else
        {
            lockimage2.enabled = true;
        }

        if (PlayerPrefs.GetInt("level3") == 1)
        {
            lockimage3.enabled = false;
        }
        else
        {
            lockimage3.enabled = true;
        }
        if (PlayerPrefs.GetInt("level4") == 1)
        {
            lockimage4.enabled = false;
        }
        else
        {
            lockimage4.enabled = true;
        }
        if (PlayerPrefs.GetInt("level5") == 1)
        {
            lockimage5.enabled = false;
        }
        else
        {
            lockimage5.enabled = true;
        }
        if (PlayerPrefs.GetInt("level6") == 1)
        {
            lockimage6.enabled = false;
        }
        else
        {
            lockimage6.enabled = true;
        }

        if (PlayerPrefs.GetInt("level7") == 1)
        {
            lockimage7.enabled = false;
        }
        else
        {
            lockimage7.enabled = true;
        }
        if (PlayerPrefs.GetInt("level8") == 1)
        {
            lockimage8.enabled = false;
        }
        else
        {
            lockimage8.enabled = true;
        }
        if (PlayerPrefs.GetInt("level9") == 1)
        {
            lockimage9.enabled = false;
        }
        else
        {
            lockimage9.enabled = true;
        }
        if (PlayerPrefs.GetInt("level10") == 1)
        {
            lockimage10.enabled = false;
        }
        else
        {
            lockimage10.enabled = true;
        }
    }

   
    public void PlayGame()
    {
        // Passes index 12 to the loading scene; unlike the level handlers, this path leaves the
        // Main_Large banner and the mainsound object in place.
        Loading.leveltoload = 12;
        Application.LoadLevel("Loading");
        sound = false;


    }
    /// <summary>
    /// Every level handler follows the same order: remove the menu banner, reset the static
    /// counters, destroy mainsound, then set the scene index and load Loading, so the static values
    /// are set before the scene switches.
    /// </summary>
    public void levelOne()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        // levelOne writes 0 to levelcounter, while each later handler writes its own level number;
        // levelFive, for example, writes 5.
        GamManager.levelcounter = 0;
        // GameObject.Find looks up an active object by that name, so it is destroyed before the
        // level loads.
        Destroy(GameObject.Find("mainsound"));
        // The scene index is the level number plus one: level 1 loads index 2 and level 10 loads
        // index 11.
        Loading.leveltoload = 2;
        Application.LoadLevel("Loading");
    }
    public void levelTwo()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 2;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 3;
        Application.LoadLevel("Loading");

    }
    public void levelThree()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 3;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 4;
        Application.LoadLevel("Loading");

    }
    public void levelFour()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 4;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 5;
        Application.LoadLevel("Loading");

    }
    public void levelFive()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 5;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 6;
        Application.LoadLevel("Loading");

    }
    public void levelSix()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 6;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 7;
        Application.LoadLevel("Loading");

    }
    public void levelSeven()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 7;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 8;
        Application.LoadLevel("Loading");

    }
    public void levelEight()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 8;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 9;
        Application.LoadLevel("Loading");

    }
    public void levelNine()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 9;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 10;
        Application.LoadLevel("Loading");

    }
    public void levelTen()
    {
        admob.Admob.Instance().removeNativeBanner("Main_Large");
        CharacterDamage.counter = 0;
        GamManager.levelcounter = 10;
        Destroy(GameObject.Find("mainsound"));
        Loading.leveltoload = 11;
        Application.LoadLevel("Loading");

    }

    /// <summary>
    /// Loads MainMenu directly, without going through the loading scene and without removing the
    /// banner.
    /// </summary>
    public void BackButton()
    {
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Opens the game's store listing outside the app.
    /// </summary>
    public void RateUS()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sniper");
    }
    public void Moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
    }
    public void PrivacyPolicy()
    {
        Application.OpenURL("https://studio.example/privacy-policy/");
    }

    /// <summary>
    /// Only writes to the log; a locked button gives no other feedback.
    /// </summary>
    public void LockButtonMessage()
    {
        Debug.Log("locked");
    }

    /// <summary>
    /// Writes 0 rather than deleting the keys; GetInt then reads 0 either way, so Update shows
    /// every lock again on the next frame. Level one has no key and stays playable.
    /// </summary>
    public void removeAllPlayerprefs()
    {
        PlayerPrefs.SetInt("level2", 0);
        PlayerPrefs.SetInt("level3", 0);
        PlayerPrefs.SetInt("level4", 0);
        PlayerPrefs.SetInt("level5", 0);
        PlayerPrefs.SetInt("level6", 0);
        PlayerPrefs.SetInt("level7", 0);
        PlayerPrefs.SetInt("level8", 0);
        PlayerPrefs.SetInt("level9", 0);
        PlayerPrefs.SetInt("level10", 0);

    }
}
