/*
 * Reports locked while the named world variable's int value is below `requirement`, reading it on
 * each access. With a requirement of 10, a value of 9 is locked and 10 is not.
 */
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
				return DarkTonic.CoreGameKit.WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue < requirement;
            }
        }
	}
}
