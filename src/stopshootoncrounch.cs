/*
 * Every frame, shows MaxHidder while Ironsights.mycrouched is true and hides the grenade button
 * while the static hidegernade flag is true. Start clears hidegernade, because static fields
 * persist across scenes.
 */
using UnityEngine;

public class stopshootoncrounch : MonoBehaviour {
    public GameObject MaxHidder;
    public GameObject gernadebutton;
    public static bool hidegernade;
	// Use this for initialization
	void Start () {
        MaxHidder.SetActive(false);
        hidegernade = false;
        gernadebutton.SetActive(true);
    }
	
	// Update is called once per frame
	void Update () {
        if(Ironsights.mycrouched == true)
        {
            MaxHidder.SetActive(true);

        }else if (Ironsights.mycrouched == false)
        {
            MaxHidder.SetActive(false);

        }

        if(hidegernade == true)
        {
            gernadebutton.SetActive(false);
        }
        else if (hidegernade == false)
        {
            gernadebutton.SetActive(true);
        }
    }
    /// <summary>
    /// The effect lasts only until the next Update, which sets MaxHidder from the crouch flag
    /// again.
    /// </summary>
    public void showMaxHidder()
    {
        MaxHidder.SetActive(true);
    }
}
