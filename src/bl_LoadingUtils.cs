/*
 * Looks up a loading effect by ID, scanning the active scene objects on every call.
 */
using UnityEngine;

public static class bl_LoadingUtils
{
    /// <summary>
    /// Get a loading
    /// </summary>
    public static bl_LoadingEffect GetLoading(int id)
    {
        var all = Object.FindObjectsOfType<bl_LoadingEffect>();
        foreach(var loading in all)
        {
            if (loading.ID == id) return loading;
        }
        // When no ID matches, this returns null after the warning.
        Debug.LogWarning(string.Format("Loading with ID: {0} doesn't exist in this scene.", id));
        return null;
    }
}
