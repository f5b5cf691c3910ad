/*
 * Asset holding an array of combo message strings, with no logic.
 */
using UnityEngine;
 [CreateAssetMenu(fileName = "ComboMessageList", menuName = "Data/ComboMessageList", order = 1)]
public class ComboMessageList : ScriptableObject
{
    public string[] comboMessage;
}
