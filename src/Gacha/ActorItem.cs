using System.Collections;
using GarleLin;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Gacha
{
    /// <summary>
    /// Shows an item actor's level and its experience into the level as a bar.
    /// </summary>
    public class ActorItem : MonoBehaviour
    {
        [SerializeField] private FormattedText levelText;
        [SerializeField] private FormattedText experienceText;
        [SerializeField] private Image bar;
        [SerializeField] private float smoothDuration = 0.3f;

        public UnityEvent OnBarFinished;

        protected string itemId;
        protected Coroutine coSmooth;

        public void Repaint(string itemId)
        {
            this.itemId = itemId;
            Repaint();
        }

        /// <summary>
        /// Level, and experience gained into the level over the level's width; a full bar at the
        /// max level.
        /// </summary>
        public void Repaint()
        {
            var actorClass = SceneSingleton<ActorItemManager>.instance.Load(itemId).actorClass;

            if (levelText != null)
                levelText.SetText(actorClass.currLevel);

            if (actorClass.currLevel >= actorClass.maxLevel)
            {
                RepaintBar(1, 1, false);
                return;
            }

            var levelStart = actorClass.LevelToXP(actorClass.currLevel);
            var width = actorClass.LevelToXP(actorClass.currLevel + 1) - levelStart;
            RepaintBar((int)actorClass.XP.Value - levelStart, width, false);
        }

        /// <summary>
        /// Smooth moves the bar over smoothDuration, then raises OnBarFinished; otherwise it is set
        /// at once.
        /// </summary>
        public void RepaintBar(int current, int max, bool smooth)
        {
            if (experienceText != null)
                experienceText.SetText(current, max);

            var fill = max <= 0 ? 1f : Mathf.Clamp01((float)current / max);

            if (coSmooth != null)
            {
                StopCoroutine(coSmooth);
                coSmooth = null;
            }

            if (smooth && gameObject.activeInHierarchy)
                coSmooth = StartCoroutine(CoSmooth(fill));
            else
                bar.fillAmount = fill;
        }

        IEnumerator CoSmooth(float fill)
        {
            var from = bar.fillAmount;
            var t = 0f;
            while (t < smoothDuration)
            {
                t += Time.deltaTime;
                bar.fillAmount = Mathf.Lerp(from, fill, t / smoothDuration);
                yield return null;
            }

            bar.fillAmount = fill;
            coSmooth = null;
            OnBarFinished?.Invoke();
        }
    }
}
