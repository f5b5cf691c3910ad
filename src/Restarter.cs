/*
 * Sets the Health world variable to 100 on Start and reloads the scene at build index 0 when
 * Restart is called.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using UnityEngine.SceneManagement;

public class Restarter : MonoBehaviour
{
    void Start()
    {
        WorldVariableTracker.GetWorldVariable("Health").SetFloatValueIfAllowed(100);
    }
    
    public void Restart()
    {
        SceneManager.LoadScene(0);
    }
}
