/*
 * One row of an actor's attribute list: Init sets the name label, the amount label and the icon
 * sprite, and OnEnable resets the row's local z to zero each time it is enabled.
 */
using plyBloxUI;
using GarleLin;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace Gacha
{
    public class ActorAttributeRow : MonoBehaviour
    {
        [SerializeField] private FormattedText name;
        [SerializeField] private FormattedText amount;
        [SerializeField] private Image icon;

        public void Init(string name, string amount, Sprite sprite)
        {
            this.name.SetText(name);
            this.amount.SetText(amount);
            icon.sprite = sprite;
        }

        private void OnEnable()
        {
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
        }
    }
}
