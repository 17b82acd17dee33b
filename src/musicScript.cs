using UnityEngine;

public class musicScript : MonoBehaviour {
    public GameObject sound2;
	// Use this for initialization
	void Start () {
	
        // Main.sound is read only at Start; later changes to it have no effect here.
        if(Main.sound == true)
        {
            sound2.SetActive(true);
        }
        else
        {
            sound2.SetActive(false);
        }
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    
}
