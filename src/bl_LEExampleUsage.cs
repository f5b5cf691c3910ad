/*
 * Turns the loading effect with the matching ID on through Show and off through Hide.
 */
using UnityEngine;

public class bl_LEExampleUsage : MonoBehaviour
{
    public int ID = 0;

    public void Show()
    {
        bl_LoadingUtils.GetLoading(ID).isLoading = true;
    }

    public void Hide()
    {
        bl_LoadingUtils.GetLoading(ID).isLoading = false;
    }
}
