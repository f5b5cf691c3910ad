/*
 * Passes the received text to a TextMeshPro label through SetText instead of assigning the text
 * property.
 */
using TMPro;
using UnityEngine;

namespace GarleLin
{
    public class NewLineAdapter : MonoBehaviour
    {
        [SerializeField] private TextMeshProUGUI textMesh;

        public void Adapt(string text)
        {
            textMesh.SetText(text);
        }
    }
}
