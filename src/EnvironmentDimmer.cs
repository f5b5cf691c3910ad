/*
 * Tints each renderer in the sibling EnvironmentLoader's sky, background, midground and foreground
 * arrays to dimColor or lightColor. With isInstant on, SpriteArrayChangeColor sets the color
 * directly. Otherwise it starts a DOTween color tween lasting duration seconds.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(EnvironmentLoader))]
public class EnvironmentDimmer : MonoBehaviour
{
    [SerializeField]
    private EnvironmentLoader myEnvLoader;
    [SerializeField]
    [Space]
    private bool isInstant;
    [SerializeField]
    private Color dimColor = Color.black;
    [SerializeField]
    private Color lightColor = Color.white;
    
    [SerializeField]
    private float duration = 1f;

    public void Lighten()
    {
        SpriteArrayChangeColor(myEnvLoader.Skies, lightColor);
        SpriteArrayChangeColor(myEnvLoader.BG, lightColor);
        SpriteArrayChangeColor(myEnvLoader.MG, lightColor);
        SpriteArrayChangeColor(myEnvLoader.FG, lightColor);
    }

    public void Dim()
    {
        SpriteArrayChangeColor(myEnvLoader.Skies, dimColor);
        SpriteArrayChangeColor(myEnvLoader.BG, dimColor);
        SpriteArrayChangeColor(myEnvLoader.MG, dimColor);
        SpriteArrayChangeColor(myEnvLoader.FG, dimColor);
    }

    void SpriteArrayChangeColor(SpriteRenderer[] spriteRends, Color color)
    {
        for (int i = 0; i < spriteRends.Length; i++)
        {
            var c = spriteRends[i].color;
            if (isInstant)
            {
                spriteRends[i].color = color;
            }
            else
            {
                // The DOTween shortcut fades from the renderer's current color to the target and
                // returns at once, without waiting for the tween.
                spriteRends[i].DOColor(color, duration);
            }
                
        }
    }

}
