/*
 * Both Start and Update are empty, so it does no work.
 */
using UnityEngine;

public class RectSetZ : MonoBehaviour
{
    private void Start()
    {
    }
    private void Update()
    {
    }
}
