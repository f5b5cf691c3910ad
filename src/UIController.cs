/*
 * Singleton front for the gameplay HUD: it swaps the player portrait, refreshes results, and
 * drives the level popup, the progression arrow tween and the cloud transition overlay. Callers
 * choose show or hide, or the direction, with a bool.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;
using DarkTonic.CoreGameKit;
using EasyEditor;
using DoozyUI;

public class UIController : MonoSingleton<UIController>
{
    [SerializeField, Inspector(group = "HUD")] private Image playerIcon;
    [SerializeField] private Sprite maliaIcon, tristanIcon;

    [SerializeField, Inspector(group = "Results")] private ResultData resultsHandler;

    [SerializeField, Inspector(group = "Progression")] private TextMeshProUGUI areaProgressTextContainer;
    [SerializeField] private DOTweenAnimation progressionArrow, progressionOverlay;



    public void SetPlayerIcon(bool isTristan) => playerIcon.sprite = (!isTristan) ? maliaIcon : tristanIcon;
    public void UpdateResultsText() => resultsHandler.UpdateResult();
    /// <summary>
    /// The single-argument overload always shows the popup.
    /// </summary>
    public void ShowAreaProgressText(int area) => ShowAreaProgressText(area, true);
    /// <summary>
    /// The text is set before either branch, so hiding also rewrites it; area 3 gives "Level 3".
    /// </summary>
    public void ShowAreaProgressText(int area, bool show)
    {

        areaProgressTextContainer.text = $"Level {area}";
        if (show) DoozyUI.UIManager.ShowUiElement("Progression Popup", "UI - Gameplay");
        else DoozyUI.UIManager.HideUiElement("Progression Popup", "UI - Gameplay");
    }
    /// <summary>
    /// Hiding disables the Image and pauses the tween; showing enables it and restarts the
    /// animation from its beginning.
    /// </summary>
    public void ShowProgressionArrow(bool show)
    {
        progressionArrow.GetComponent<Image>().enabled = show;
        if (show) progressionArrow.DORestart();
        else progressionArrow.DOPause();
    }
    /// <summary>
    /// False restarts the overlay_in tween and true restarts overlay_out, both selected by id on
    /// the same animation.
    /// </summary>
    public void ShowTransitionClouds(bool isReversed)
    {
        if (!isReversed) progressionOverlay.DORestartById("overlay_in");
        else progressionOverlay.DORestartById("overlay_out");
    }

}
