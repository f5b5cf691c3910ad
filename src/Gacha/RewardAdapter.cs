/*
 * Passes a reward's ID and amount on to the listeners of OnInit, and if that event is null the
 * call does nothing.
 */
using UnityEngine;
using UnityEngine.Events;

namespace Gacha
{
	public class RewardAdapter : MonoBehaviour
	{
		[System.Serializable]
        public class InitEvent : UnityEvent<string, int> { }

        public InitEvent OnInit;

        public void PushRewardData(string id, int amount)
        {
            OnInit?.Invoke(id, amount);
        }
    }

}
