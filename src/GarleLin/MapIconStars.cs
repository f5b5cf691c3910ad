/*
 * Star display for a level icon. Load counts how many of the profile booleans `star_1` to `star_N`
 * are true, where N is the number of star elements. Show reveals that many elements from the start
 * of the list, and Hide hides all of them.
 */
using System.Collections.Generic;
using DoozyUI;
using MadLevelManager;
using UnityEngine;

namespace GarleLin {
    public class MapIconStars : MapIconProperty {
        [SerializeField]
        private List<UIElement> stars;

        [SerializeField]
        private int starsCount;

        // Use this for initialization
        private new void Start()
        {
        }

        public override void Load(string levelName)
        {
            base.Load(levelName);
            // The count is fixed at Load and is not re-read by Show.
            starsCount = GetStarsCount(levelName);
        }

        public override void Show()
        {
            for (int i = 0; i < stars.Count; i++)
                if (starsCount > i)
                    stars[i].Show(false);
        }

        public override void Hide()
        {
            for (int i = 0; i < stars.Count; i++)
                stars[i].Hide(true);
        }

        /// <summary>
        /// Unset properties count as false: with 3 stars where star_1 is true, star_2 unset and
        /// star_3 true, the count is 2, so Show reveals elements 0 and 1.
        /// </summary>
        protected int GetStarsCount(string levelName)
        {
            int count = 0;
            for (int i = 0; i < stars.Count; i++)
            {
                string star = "star_" + (i + 1);
                if (!MadLevelProfile.IsLevelPropertySet(levelName, star))
                    continue;

                if (MadLevelProfile.GetLevelBoolean(levelName, star))
                    count += 1;
            }
            return count;
        }
    }
}
