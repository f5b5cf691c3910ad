/*
 * A component whose Start and Update methods are empty, so it does nothing.
 */
using PathologicalGames;
using UnityEngine;

public class SpawnSample : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }
}
