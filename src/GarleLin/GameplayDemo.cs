/*
 * Adds inspector buttons that drive gameplay by hand. One button broadcasts the BEGIN_GAMEPLAY
 * event to both PlayMaker FSMs and NodeCanvas graphs. The other buttons change Core GameKit world
 * variables directly. The Add buttons use +=, so repeated presses add up, while Win, Lose and
 * AddMysteryBox assign fixed values.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using UnityEngine;

namespace GarleLin
{
    public class GameplayDemo : MonoBehaviour
    {
		[EasyEditor.Inspector]
        public void StartGame()
        {
            // The event is sent through both event systems, so state machines and graphs that
            // listen for it both receive it.
            PlayMakerFSM.BroadcastEvent("BEGIN_GAMEPLAY");
            GraphOwner.SendGlobalEvent("BEGIN_GAMEPLAY");
        }

		[EasyEditor.Inspector]
        public void AddStars()
        {
            WorldVariableTracker.GetWorldVariable("Stars_Earned").CurrentIntValue += 1;
        }

		[EasyEditor.Inspector]
        public void Win()
        {
            WorldVariableTracker.GetWorldVariable("Score").CurrentIntValue = 100;
        }

		[EasyEditor.Inspector]
        public void Lose()
        {
            WorldVariableTracker.GetWorldVariable("Health").CurrentIntValue = 0;
        }

		[EasyEditor.Inspector]
        public void AddMysteryBox()
        {
            WorldVariableTracker.GetWorldVariable("MysteryBox").CurrentIntValue = 1;
        }

		[EasyEditor.Inspector]
        public void AddGems()
        {
            WorldVariableTracker.GetWorldVariable("Gems").CurrentIntValue += 1;
        }

		[EasyEditor.Inspector]
        public void AddCoins()
        {

            // The earned tally and the coin balance both grow by 32, so two presses add 64 to
            // each.
            WorldVariableTracker.GetWorldVariable("Coins_Earned").CurrentIntValue += 32;
            WorldVariableTracker.GetWorldVariable("Coins").CurrentIntValue += 32;

        }
    }
}
