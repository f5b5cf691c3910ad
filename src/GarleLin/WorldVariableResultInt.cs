/*
 * Shows an int world variable in a text and can count it up with a DOTweenAnimateInt, from a
 * fraction of its value to the full value. Awake writes the starting text, and Start optionally
 * plays the tween. Each tween step rewrites the text with the prefix.
 */
using UnityEngine;
using DarkTonic.CoreGameKit;
using UnityEngine.Events;
using UnityEngine.UI;
using EasyEditor;
using DG.Tweening;
using frame8.Logic.Misc.Other.Extensions;
using TMPro;

namespace GarleLin
{
    public class WorldVariableResultInt : MonoBehaviour
    {
        [SerializeField]
        private string variableName;
        [SerializeField]
        private TextMeshProUGUI textMesh;
        [SerializeField]
        private string prefix;
        [SerializeField]
        private bool isTweenOnStart;
        [SerializeField]
        private float tweenStartPercent;
        [SerializeField]
        private DOTweenAnimateInt tweener;
        [SerializeField]
        private bool isTween;

        #region MonoBehaviour

        private void Awake()
		{   
            int endValue = WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue;
            if (isTween)
            {
                // The start value is truncated toward zero, matching where Tween begins counting.
                // For example, 99 × 0.5 = 49.5 gives 49.
                textMesh.text = prefix + ((int)(endValue * tweenStartPercent)).ToString();
            }
            else
            {
                textMesh.text = prefix + endValue.ToString();
            }
        }

        private void Start()
        {   
            if(isTweenOnStart)
			{
                Tween();
            }
        }
        #endregion
        #region Animation Functions

        [Inspector]
        public void Tween()
        {
            int endValue = WorldVariableTracker.GetWorldVariable(variableName).CurrentIntValue;
            // The end value is read at call time, so each call tweens toward the variable's
            // current value.
            tweener.DoPlay((int)(endValue * tweenStartPercent), endValue);
            // Removing before adding keeps a single listener when Tween runs more than once. The
            // completion callback below follows the same rule.
            tweener.onUpdate.RemoveListener(OnUpdateTweenValue);
            tweener.onUpdate.AddListener(OnUpdateTweenValue);
            
        }

        public void Tween(UnityAction completeCallback)
        {
            tweener.onComplete.RemoveListener(completeCallback);
            tweener.onComplete.AddListener(completeCallback);
            Tween();
        }

        public void OnUpdateTweenValue(int value)
		{
            textMesh.text = prefix + value.ToString();
        }

        #endregion
    }
}
