/*
 * NodeCanvas action that submits an integer world variable as a score to the configured Google
 * Play leaderboard and then ends with success. When the APK type is WOOT, it skips the submission.
 * When waitForResult is set, the action keeps running until the score-submitted event fires.
 */
using NodeCanvas.Framework;
using ParadoxNotion.Design;
using DarkTonic.CoreGameKit;

namespace GarleLin
{
    [Category("GarleLin")]
    public class GooglePlaySubmitScoreTask : ActionTask
    {
        public BBParameter<string> worldVariableScoreName;
        public BBParameter<string> scoreSubmittedEvent;
        public BBParameter<bool> waitForResult = false;
        protected override void OnExecute()
        {   
            if(Subscription.SubscriptionSettings.Instance.APK == Subscription.SubscriptionAPKType.WOOT)
			{
                EndAction(true);
                return;
            }

            int value = WorldVariableTracker.GetWorldVariable(worldVariableScoreName.value).CurrentIntValue;
            SA.Common.Pattern.Singleton<GooglePlayManager>.Instance.SubmitScoreById(Subscription.SubscriptionSettings.Instance.LeaderboardId, value);
            if(waitForResult.value)
			{
                // The handler ends the action whatever the result reports. It unsubscribes first,
                // so it runs only once per submission.
                GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
            }
            else
			{
                EndAction(true);
            }
        }

        private void OnScoreSubmited(GP_LeaderboardResult result)
		{
            GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
            EndAction(true);
        }
    }
}
