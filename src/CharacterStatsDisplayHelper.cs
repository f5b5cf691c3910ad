/*
 * Looks up an item actor by id and, once that actor has a class, passes it to the stats display
 * for drawing. ResetStats forwards to the display to empty its bars.
 */
using Gacha;
using System.Collections;
using UnityEngine;

public class CharacterStatsDisplayHelper : MonoBehaviour
{
    [SerializeField] private CharacterStatsDisplay statsDisplay = null;
    private plyGame.Actor itemActor;

    public void ResetStats()
    {
        statsDisplay.ResetStatsDisplay();
    }

    public void DisplayItemActorStats(string id)
    {
        StartCoroutine(CoDisplayItemActorStats(id));
    }

    private IEnumerator CoDisplayItemActorStats(string id)
    {
        itemActor = ActorItemManager.instance.Find(id);
        // The wait reads the field, so a later call that replaces itemActor changes what a
        // still-waiting coroutine checks and refreshes.
        yield return new WaitUntil(() => itemActor.actorClass != null);
        statsDisplay.RefreshStatsDisplay(itemActor);
    }

}
