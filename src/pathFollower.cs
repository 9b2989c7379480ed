/*
 * Moves an object around a looped list of waypoints at a speed shared by every instance, and stops
 * all of them once the level is complete.
 */
using UnityEngine;
using UnityEngine.AI;

public class pathFollower : MonoBehaviour
{
    public Transform[] path;

    [HideInInspector]
    public static float speed;
    [HideInInspector]
    int currentPoint;
    bool is_gunshoot;
    [HideInInspector]
    public float reachDistance = 0.5f;
    // Use this for initialization
    void Start()
    {
        speed = 5f;
    }

    // Update is called once per frame
    void Update()
    {
        var target = path[currentPoint].position - transform.position;

        transform.position = Vector3.MoveTowards(transform.position, path[currentPoint].position, Time.deltaTime * speed);

        transform.LookAt(path[currentPoint]);

        // The distance is measured before this frame's move; once it is under reachDistance the
        // next waypoint is taken, wrapping from the last back to 0.
        if (target.magnitude < reachDistance)
        {
            currentPoint++;
        }

        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }

        if (n_level_handeling.level_handeling.is_complete == true)
        {
            speed = 0;
        }
    }
}
