/*
 * PlayMaker action that checks whether the most recently selected level falls within the
 * free-level limit from subscription settings. It logs the values it compares, then sends the true
 * event if the level is within the limit and the false event otherwise.
 */
using HutongGames.PlayMaker;
using MadLevelManager;
using Subscription;
using UnityEngine;

namespace GarleLin
{
    [ActionCategory("GarleLin")]
    public class IsFreeLevel : FsmStateAction
    {
        public FsmEvent isTrueEvent;
        public FsmEvent isFalseEvent;

        public override void OnEnter()
        {
            int fl = SubscriptionSettings.Instance.FreeLevelLimit;
            string recentSelected = MadLevelProfile.recentLevelSelected;
            int currentLevel = MadLevelConfiguration.GetActive().FindLevelIndex(MadLevel.Type.Level, recentSelected);
            // The level index is zero-based while the limit counts levels, so index 4 becomes
            // level 5 and passes with a limit of 5.
            currentLevel++;

            Debug.Log("recentlySelected: " + MadLevelProfile.recentLevelSelected);
            Debug.Log("level: " + currentLevel);
            Debug.Log("freeLevel: " + fl);

            if (currentLevel <= fl)
            {
                if(isTrueEvent != null)
                {
                    Fsm.Event(isTrueEvent);
                }
            }
            else if(isFalseEvent != null)
            {
                Fsm.Event(isFalseEvent);
            }

            Finish();
        }
    }
}
