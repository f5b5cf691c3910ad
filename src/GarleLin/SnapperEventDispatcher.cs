/*
 * Relays snap start, snap end and scroll position changes from a Snapper8 and a
 * ScrollRectLevelSelect to UnityEvents that are wired in the inspector. When snapping ends, it
 * finds the item nearest the viewport centre. If that item's level is unlocked, it raises
 * OnCompletedLevelSnapped, shows the item's highlight and stores the level name as the profile's
 * recent selection.
 */
using UnityEngine;
using frame8.Logic.Misc.Visual.UI.ScrollRectItemsAdapter;
using frame8.ScrollRectItemsAdapter.LevelSelect;
using System;
using UnityEngine.Events;

namespace GarleLin {
	public class SnapperEventDispatcher : MonoBehaviour {

		[SerializeField] Snapper8 snapper;
		[SerializeField] ScrollRectLevelSelect scrollRect;

		public UnityEvent OnEnded;
		public UnityEvent OnCompletedLevelSnapped;
		public UnityEvent OnStarted;
		public ScrollPositionChangedEvent OnScrollPositionChanged;

		void OnEnable()
		{
			// OnDisable removes these handlers, so re-enabling never registers them twice.
			// OnDestroy removes them again, which has no effect on delegates that are already
			// gone.
			snapper.SnappingStarted += this.OnSnappingStarted;
			snapper.SnappingEndedOrCancelled += this.OnSnappingEndedorCanceled;
			scrollRect.ScrollPositionChanged += OnScrollPositionChangedCallback;
		}

		void OnDisable()
		{
			snapper.SnappingStarted -= this.OnSnappingStarted;
			snapper.SnappingEndedOrCancelled -= this.OnSnappingEndedorCanceled;
			scrollRect.ScrollPositionChanged -= this.OnScrollPositionChangedCallback;
		}

		void OnDestroy()
		{
			snapper.SnappingStarted -= this.OnSnappingStarted;
			snapper.SnappingEndedOrCancelled -= this.OnSnappingEndedorCanceled;
			scrollRect.ScrollPositionChanged -= this.OnScrollPositionChangedCallback;
		}

		private void OnSnappingStarted()
		{
			float distance;
			var view = (LevelSelectViewsHolder)scrollRect.GetViewsHolderOfClosestItemToViewportPoint(0.5f, 0.5f, out distance);

			if (OnStarted != null) {
				OnStarted.Invoke();
			}
		}

		private void OnScrollPositionChangedCallback(float amount)
		{
			if (OnScrollPositionChanged != null) {
				OnScrollPositionChanged.Invoke(amount);
			}
		}

		private void OnSnappingEndedorCanceled()
		{
			float distance;
			// The point (0.5, 0.5) is the viewport centre, and the holder found there is cast to
			// LevelSelectViewsHolder.
			var view = (LevelSelectViewsHolder)scrollRect.GetViewsHolderOfClosestItemToViewportPoint(0.5f, 0.5f, out distance);
			
			// A locked level raises nothing. Any unlocked level passes, whether or not it is
			// completed.
			if (!view.levelIcon.locked) {
				if (OnCompletedLevelSnapped != null) {
					OnCompletedLevelSnapped.Invoke();
				}
				// ScrollRectLevelSelect.Update zeroes the highlight of every visible item except
				// the middle one, so this alpha of 1 marks the snapped item.
				view.selectedCanvasGroup.alpha = 1;
				MadLevelManager.MadLevelProfile.recentLevelSelected = view.levelIcon.level.name;
			}
		}

		/// <summary>
		/// This non-generic serializable subclass lets Unity show the float event in the inspector.
		/// </summary>
		[Serializable]
		public class ScrollPositionChangedEvent : UnityEvent<float>
		{
			
		}
	}
}
