// Stand-in for the loading-effects plug-in's bl_LoadingEffect (around the project's own src/bl_LoadingUtils.cs): a
// loading indicator found by its ID, keeping whether it shows.
using UnityEngine;

public class bl_LoadingEffect : MonoBehaviour
{
    public int ID = 0;
    /// <summary>Whether the indicator is showing.</summary>
    public bool isLoading { get; set; }
}
