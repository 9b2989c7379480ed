using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Patrol walker driven by a NavMeshAgent, looping through path points in order.
/// </summary>
public class pathFollower2 : MonoBehaviour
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
        speed = 0.5f;
    }

    // Update is called once per frame
    void Update()
    {
        // Distance is measured before the agent moves this frame, so arrival is judged on the last
        // frame's position.
        var target = path[currentPoint].position - transform.position;

        NavMeshAgent navMesh = GetComponent<NavMeshAgent>();

        navMesh.destination = path[currentPoint].position;
        transform.LookAt(path[currentPoint]);

        if (target.magnitude < reachDistance)
        {
            currentPoint++;
        }

        // Wraps to the first point so the route loops; an empty path throws.
        if (currentPoint >= path.Length)
        {
            currentPoint = 0;
        }

        if (n_level_handeling.level_handeling.is_complete == true)
        {
            // speed is static and shared by all followers; the agent takes it here.
            speed = 0;
            navMesh.speed = speed;
        }
    }
}
