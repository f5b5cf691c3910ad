// Stand-in for UniRate, the "rate this game" prompt: lets the game's scripts run here without the plug-in.
// Events are counted in PlayerPrefs; when the count reaches eventsUntilPrompt a logged event may prompt, and the host
// reads promptCount (no dialog or store page is shown here).
using UnityEngine;

public class UniRate : MonoBehaviour
{
    const string eventCountKey = "UniRate.eventCount";
    static UniRate instance;

    public int eventsUntilPrompt = 10;

    /// <summary>For the host: how many times the rating prompt would have been shown.</summary>
    public int promptCount { get; private set; }

    /// <summary>The one in the scene, or one made on first use.</summary>
    public static UniRate Instance
    {
        get
        {
            if (instance == null) instance = FindObjectOfType<UniRate>();
            if (instance == null)
            {
                var go = new GameObject("UniRate");
                DontDestroyOnLoad(go);
                instance = go.AddComponent<UniRate>();
            }
            return instance;
        }
    }

    public int eventCount
    {
        get { return PlayerPrefs.GetInt(eventCountKey, 0); }
        set { PlayerPrefs.SetInt(eventCountKey, value); }
    }

    public bool ShouldUniRatePromptForRating { get { return eventCount >= eventsUntilPrompt; } }

    public void LogEvent(bool canPromptForRating)
    {
        eventCount++;
        if (canPromptForRating && ShouldUniRatePromptForRating) PromptForRating();
    }

    public void PromptForRating()
    {
        promptCount++;
        Debug.Log("UniRate: the player would be asked to rate the game.");
    }
}
