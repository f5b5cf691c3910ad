/*
 * Holds a serialized target Transform, and its Start and Update do nothing.
 */
using UnityEngine;

public class DoJumper : MonoBehaviour
{
    [SerializeField]
    Transform target;

    void Start()
    {
    }

    void Update()
    {
    }
}
