// Stand-in for Easy Touch Controls' joystick: lets the game's scripts run here without the plug-in. It keeps
// whether it is activated; no touch is read.
using UnityEngine;

public class ETCJoystick : MonoBehaviour
{
    public bool activated;
}
