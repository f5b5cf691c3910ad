/*
 * One star on a result screen. It shows when the world variable (Stars_Earned by default) is at
 * least index + 1, so index 0 needs 1 star and index 2 needs 3. isDebug forces the answer to
 * debugValue.
 */
using DoozyUI;
using EasyEditor;
using UnityEngine;
using UnityEngine.Events;

namespace GarleLin {
	public class ResultStar : MonoBehaviour {
		[SerializeField]
		private UIElement element;
		
		[SerializeField]
		private bool isDebug;
		[SerializeField]
		private bool debugValue;
		
		[SerializeField]
		private int index;
		
		[SerializeField]
		private string worldVariableName = "Stars_Earned";
		
		void Awake () {
			
		}

		public bool IsShow() {
			// The variable is read and logged even when debug mode decides the result.
			int starsEarned = DarkTonic.CoreGameKit.WorldVariableTracker.GetWorldVariable(worldVariableName).CurrentIntValue;
			Debug.Log("Stars: "+starsEarned);
			
			if(isDebug)
				return debugValue;
			
			return(starsEarned >= index + 1);
		}
		
		[Inspector]
		public void Show() {
			if(IsShow())
				element.Show(false);
		}
		
		public void Show(UnityAction completeCallback) {
			if(IsShow()) {
                // Removing before adding keeps the callback registered once across repeated calls;
                // when the star stays hidden, the callback runs at once instead.
                element.OnInAnimationsFinish.RemoveListener(completeCallback);
                element.OnInAnimationsFinish.AddListener(completeCallback);
                Show();
            }
			else
				completeCallback.Invoke();
		}
	}
}
