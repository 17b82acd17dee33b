/*
 * Moves an object around the wayPoints array. Each frame it turns toward the current point and
 * moves to it, and once within 1 unit it moves to the next index, wrapping to 0 after the last
 * point so the route loops.
 */
using UnityEngine;

public class WayPoints : MonoBehaviour
{
    public GameObject[] wayPoints;
    public int currentIndex;
    public float movingSpeed;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // currentIndex must be a valid index into wayPoints; an empty array throws here on every
        // frame.
        float dist = Vector3.Distance(transform.position, wayPoints[currentIndex].transform.position);
        if (dist > 1.0f)
        {
            //Rotate

            Quaternion rotation = Quaternion.LookRotation(wayPoints[currentIndex].transform.position - transform.position);
            // Slerp clamps its factor at 1, so deltaTime times 100 makes the turn instant whenever
            // a frame takes 0.01 seconds or longer.
            transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 100);

            //Move towards next waypoint

            transform.position = Vector3.MoveTowards(transform.position, wayPoints[currentIndex].transform.position, Time.deltaTime * movingSpeed);
        }
        // Uses the distance measured before this frame's move, so the index advances one frame
        // after arrival; with four points, index 3 wraps to 0.
        if (dist <= 1.0f)
        {
            //Waypoint reached,take next waypoint
            if (currentIndex < wayPoints.Length - 1)
            {
                currentIndex++;
            }
            else
            {
                currentIndex = 0;
            }
        }
    }
}
