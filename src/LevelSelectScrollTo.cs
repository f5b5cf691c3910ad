using UnityEngine;

/// <summary>
/// Holds no logic; Start and Update are empty.
/// </summary>
public class LevelSelectScrollTo : MonoBehaviour
{

    // Use this for initialization
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
    }
}
