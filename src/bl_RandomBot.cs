/*
 * Makes a NavMeshAgent wander. Whenever the agent has no path, FixedUpdate picks a random point
 * within Radius of the bot, snaps it to the navmesh and sets it as the destination.
 */
using UnityEngine;
using UnityEngine.AI;

/// <summary>
/// Just an Example
/// Replace this script by your script.
/// *Only For Testing.
/// </summary>
public class bl_RandomBot : MonoBehaviour
{
    NavMeshAgent m_Agent;
    [SerializeField]
    private float Radius = 50;

    void FixedUpdate()
    {
        if (!Agent.hasPath)
        {
            RandomBot();
        }
    }

    void RandomBot()
    {
       
        var randomdirection = Random.insideUnitSphere * Radius;
        randomdirection += transform.position;
        NavMeshHit hit = new NavMeshHit();
        // Snaps to the nearest navmesh point within 75 units, limited by area mask 1.
        NavMesh.SamplePosition(randomdirection, out hit, 75f, 1);

        Vector3 finalPosition = hit.position;
        Agent.SetDestination(finalPosition);

    }

    /// <summary>
    /// Looks up the NavMeshAgent on first use and caches it in m_Agent.
    /// </summary>
    NavMeshAgent Agent
    {
        get
        {
            if (m_Agent == null)
            {
                m_Agent = GetComponent<NavMeshAgent>();
            }
            return m_Agent;
        }
    }

}
