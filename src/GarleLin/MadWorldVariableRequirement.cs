using UnityEngine;

namespace GarleLin {
	public class MadWorldVariableRequirement : MonoBehaviour {
		
		[SerializeField]
		private int requirement;
		[SerializeField]
		private string variableName;

        public bool IsLocked
        {
            get
            {
				// Despite the name, this is true once the variable reaches the requirement.
				return DarkTonic.CoreGameKit.WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue >= requirement;
            }
        }
	}
}
