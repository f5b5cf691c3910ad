/*
 * Drives one level icon on the map. It holds the level and its index, picks a MapIconState from
 * profile data, shows it, and records the level as selected when the icon is used. LoadData sets
 * the level and index, then picks the starting state through GetInitState; Show displays whatever
 * state is current. The fresh profile keys make a just-completed level start as Unlocked and a
 * just-unlocked level start as Locked, so SetCompleted or SetUnlocked can later switch them on
 * screen. With autoLoadLevel, Start looks the level up by levelName instead.
 */
namespace GarleLin
{
    using EasyEditor;
    using MadLevelManager;
    using UnityEngine;
    using UnityEngine.Events;
    using System.Collections.Generic;
    using PathologicalGames;

    public class MadIcon : MonoBehaviour
    {
        public int levelIndex;

        public string levelSceneName;
        public string levelArguments;

        [HideInInspector]
        public MadLevelConfiguration.Level level;
        
        [SerializeField]
        private List<MapIconState> iconStates;
        [SerializeField]
        private MapIconState currentState;

        public UnityEvent OnLoadLevel;

        [SerializeField]
        public bool autoLoadLevel;
        
        [SerializeField]
        [Visibility("autoLoadLevel", true)]
        public string levelName;

        private int levelGroup = -1;

        public int LevelGroup
        {
            get { return this.levelGroup; }
            set { this.levelGroup = value; }
        }

        /// <summary>
        /// When this is false, LoadLevel does nothing at all.
        /// </summary>
        public bool isTwoStepActivation = true;
        
        public void LoadData(MadLevelConfiguration.Level level, int index)
        {
            this.level = level;
            this.levelIndex = index;
            ChangeState(GetInitState());
        }

        private void Start()
        {
            if (this.autoLoadLevel)
            {
                this.level = MadLevelConfiguration.GetActive().FindLevelByName(this.levelName);
            }
        }

        /// <summary>
        /// Every state switch reloads the state with the level name and a 1-based number, so
        /// levelIndex 0 shows "1". The level must already be set.
        /// </summary>
        protected void ChangeState(MapIconState newState)
        {
            newState.Load(this.level.name);
            newState.levelNumber.SetText((this.levelIndex+1).ToString());
            this.currentState = newState;
        }

        public void Show()
        {
            this.currentState.Show();
        }

        /// <summary>
        /// SetCompleted and SetUnlocked go through ChangeState, so the number and level data are
        /// refreshed before Show.
        /// </summary>
        public void SetCompleted()
        {
            ChangeState(iconStates.Find(x => x.stateName == "Completed"));
            Show();
        }

        public void SetUnlocked()
        {
            ChangeState(iconStates.Find(x => x.stateName == "Unlocked"));
            Show();
        }

        /// <summary>
        /// The fresh checks come first. A just-completed level shows Unlocked even though the
        /// profile marks it completed, and a just-unlocked level shows Locked even though it is now
        /// unlocked. Locked is checked before completed.
        /// </summary>
        protected MapIconState GetInitState()
        {
            if (this.IsFreshCompleted)
            {
                return iconStates.Find(x => x.stateName == "Unlocked");
            }
            else if (this.IsFreshUnlocked)
            {
                return iconStates.Find(x => x.stateName == "Locked");
            }
            else if (this.IsLocked)
            {
                return iconStates.Find(x => x.stateName == "Locked");
            }
            else if (this.IsCompleted)
            {
                return iconStates.Find(x => x.stateName == "Completed");
            }
            else
            {
                return iconStates.Find(x => x.stateName == "Unlocked");
            }
        }

        /// <summary>
        /// A lock flag never saved for this level counts as locked, while a completion flag never
        /// saved counts as not completed.
        /// </summary>
        protected bool IsLocked
        {
            get
            {
                if (!MadLevelProfile.IsLockedSet(this.level.name))
                {
                    return true;
                }

                return MadLevelProfile.IsLocked(this.level.name);
            }
        }

        protected bool IsCompleted
        {
            get
            {
                if (!MadLevelProfile.IsCompletedSet(this.level.name))
                {
                    return false;
                }

                return MadLevelProfile.IsCompleted(this.level.name);
            }
        }

        /// <summary>
        /// True only when the fresh-unlocked key exists and holds exactly this level's name.
        /// IsFreshCompleted applies the same rule to the completed key.
        /// </summary>
        protected bool IsFreshUnlocked
        {
            get
            {
                if (!MadLevelProfile.IsProfilePropertySet(MadLayout.FreshUnlockedLevelProperty))
                {
                    return false;
                }

                string levelName = MadLevelProfile.GetProfileString(MadLayout.FreshUnlockedLevelProperty);
                return levelName == this.level.name;
            }
        }

        protected bool IsFreshCompleted
        {
            get
            {
                if (!MadLevelProfile.IsProfilePropertySet(MadLayout.FreshCompletedLevelProperty))
                {
                    return false;
                }

                string levelName = MadLevelProfile.GetProfileString(MadLayout.FreshCompletedLevelProperty);
                return levelName == this.level.name;
            }
        }

        public void Unlock()
        {
        }
        
        /// <summary>
        /// Stores the same selection as LoadLevel but raises no event.
        /// </summary>
        public void SetAsRecentlySelected()
        {
            MadLevelProfile.recentLevelSelected = this.level.name;
            MadLevel.arguments = this.level.arguments;
        }
        
        /// <summary>
        /// Records the selected level and its arguments before invoking OnLoadLevel. Listeners such
        /// as MadLoadCurrentSelectedLevel then read recentLevelSelected.
        /// </summary>
        public void LoadLevel()
        {
            if (isTwoStepActivation)
            {
                MadLevelProfile.recentLevelSelected = this.level.name;
                MadLevel.arguments = this.level.arguments;

                if (this.OnLoadLevel != null)
                {
                    this.OnLoadLevel.Invoke();
                }
            }
        }
    }
}
