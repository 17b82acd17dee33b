/*
 * While the public static Level9phase2 flag is true, moves a truck and an ambulance toward their
 * parking targets each frame and swaps this object's animator controller once. Start clears both
 * flags, because static fields keep their values across scene reloads.
 */
using UnityEngine;

public class Level9 : MonoBehaviour {
    public GameObject truckmovement;
    public GameObject parkpostiton1;
    public GameObject ambulance;
    public GameObject ambulanceparkposition;

    public static bool Level9phase2 = false;
    public bool once = true;

    public RuntimeAnimatorController anim;

    void Start()
    {
        Level9phase2 = false;
        once = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Level9phase2)
        {
            // MoveTowards limits each step to 8 units per second scaled by frame time and never
            // overshoots, so both vehicles stop exactly on their targets.
            truckmovement.transform.position = Vector3.MoveTowards(truckmovement.transform.position, parkpostiton1.transform.position, 8 * Time.deltaTime);
            ambulance.transform.position = Vector3.MoveTowards(ambulance.transform.position, ambulanceparkposition.transform.position, 8 * Time.deltaTime);

            // The once flag limits the controller swap to the first frame of the phase.
            if (once)
            {
                GetComponent<Animator>().runtimeAnimatorController = anim;
                once = false;
            }
        }
    }


}
