using TMPro;
using UnityEngine;

namespace GarleLin
{
    /// <summary>
    /// A text shown through a format string: the values given to SetText fill its {0}, {1}, ...
    /// </summary>
    public class FormattedText : MonoBehaviour
    {
        public TextMeshProUGUI text;

        [SerializeField]
        private string format = "{0}";

        public void SetText(params string[] values)
        {
            text.SetText(string.Format(format, values));
        }
    }
}
