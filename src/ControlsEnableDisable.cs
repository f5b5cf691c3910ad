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
    /// Each flag sets one control directly. js toggles the joystick and shwBG shows the background.
    /// </summary>
    public void ButtonSetter(bool skill, bool attack, bool js, bool shwBG)
    {
        skillButton.interactable = skill;
        attackButton.interactable = attack;
        joystick.activated = js;
        bg.SetActive(shwBG);
    }
}
