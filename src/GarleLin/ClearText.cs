/*
 * Sets a TextMeshPro label to a single space on Awake and empties it when Clear is called.
 */
using TMPro;
using UnityEngine;

namespace GarleLin
{
    public class ClearText : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textMesh;
        
        void Awake()
        {
            textMesh.text = " ";
        }

        public void Clear()
        {
            textMesh.text = string.Empty;
        }
    }
}
