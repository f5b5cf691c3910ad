/*
 * Writes a number into this node's text, such as the one MapNodeGroup assigns.
 */
using TMPro;
using UnityEngine;

namespace GarleLin {
	public class MapNode : MonoBehaviour {
		
		[SerializeField]
		private TextMeshProUGUI textMesh;
		
		
		public void UpdateIndex(int index) {
			textMesh.SetText(index.ToString());
		}
		
	}
}
