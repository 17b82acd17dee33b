using UnityEngine;

public class Sounds : MonoBehaviour {
    public GameObject mainmenusound;
    public static Sounds playerInstance;
    // Use this for initialization
    void Start()
    {
        // The object persists across loads; a later copy finds playerInstance set and destroys
        // itself, so only one remains.
        DontDestroyOnLoad(this);

        if (playerInstance == null)
        {
            playerInstance = this;
        }
        else
        {
            DestroyObject(gameObject);
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
