/*
 * Switches between two weapon buttons and saves the choice under the SelectedGun key: Weapon1
 * stores 5 and Weapon2 stores 4. Only one button is active at a time, so pressing it shows the
 * other.
 */
using UnityEngine;

public class SwapWeapons : MonoBehaviour {
    public GameObject Weapon1Button, Weapon2Button;
    // Use this for initialization
    void Start()
    {
        // Logs the stored value, but Weapon1Button is always shown first, whatever was saved.
        print("player prefs value=" + PlayerPrefs.GetInt("SelectedGun"));
        Weapon1Button.SetActive(true);
        Weapon2Button.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Weapon1()
    {
        PlayerPrefs.SetInt("SelectedGun",5);
        Debug.Log ("weapon 1 selected");
        Weapon1Button.SetActive(false);
        Weapon2Button.SetActive(true);

    }

    public void Weapon2()
    {
        PlayerPrefs.SetInt("SelectedGun", 4);
        Weapon1Button.SetActive(true);
        Weapon2Button.SetActive(false);
    }
}
