using UnityEngine;
using UnityEngine.UI;
using DG;
using DarkTonic.CoreGameKit;

public class ControlsEnableDisable : MonoBehaviour
{
    [SerializeField] Button skillButton, attackButton;
    [SerializeField] ETCJoystick joystick;
    [SerializeField] GameObject bg;
    /// <summary>
    /// Each flag sets one control directly. joystickActive toggles the joystick and showBackground shows the background.
    /// </summary>
    public void ButtonSetter(bool skill, bool attack, bool joystickActive, bool showBackground)
    {
        skillButton.interactable = skill;
        attackButton.interactable = attack;
        joystick.activated = joystickActive;
        bg.SetActive(showBackground);
    }
}
