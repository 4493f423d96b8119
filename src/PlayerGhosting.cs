/*
 * Leaves a trail of ghost copies while enabled: each time the object's y rises to the next mark,
 * it spawns a ghost prefab at its pose and sets the next mark positionFrequency higher.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerGhosting : MonoBehaviour
{
    public GameObject ghostingPrefab;
    public float positionFrequency = 0.1f;
    public float frequency = 0.1f;
    public float[] ghostTimes;
    private int ghostNo;
    
    private List<GameObject> activeGhosts;

    private bool spawning;
    private float nextY;

    void Awake()
    {
        activeGhosts = new List<GameObject>();
    }    

    void OnEnable()
    {
        spawning = true;
        // Restarts the ghostTimes index each time the object is enabled.
        ghostNo = 0;
    }

    void OnDisable()
    {
        spawning = false;
    }

    void Update()
    {
        if(spawning)
        {
            // Only upward motion reaches the mark; e.g. a spawn at y 2.0 with positionFrequency
            // 0.1 waits for y 2.1.
            if(nextY <= transform.position.y)
            {      
                SpawnGhost();

                nextY = transform.position.y + positionFrequency;
            }
        }
    }

    void SpawnGhost()
    {
        GameObject ghost =  Instantiate(ghostingPrefab);
        ghost.transform.position = transform.position;
        ghost.transform.localRotation = transform.localRotation;
        activeGhosts.Add(ghost);
        // Each ghost's life comes from ghostTimes in spawn order; ghosts past its end take the
        // last entry.
        Destroy(ghost, ghostTimes[Mathf.Min(ghostNo, ghostTimes.Length - 1)]);
        ghostNo++;
    }
}
