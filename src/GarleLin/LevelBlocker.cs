/*
 * Chooses and shows one visual state for a level blocker, based on an assigned
 * MadLevelLockedConfig. IsLocked reads the level's lock flag from MadLevelProfile. IsActive
 * compares the last completed level against the config's requirement. GetInitState combines the
 * two to pick a state named "Unblocked", "Active" or "Blocked", and Show forwards to that
 * MapIconState. Either LoadData or Start with initStateAtStart must pick a state before Show is
 * called; SetBlocked, SetUnblocked and SetActive skip the rules and force a state directly.
 */
namespace GarleLin
{
    using MadLevelManager;
    using UnityEngine;
    using System.Collections.Generic;

    public class LevelBlocker : MonoBehaviour
    {
        public List<MapIconState> states;
        [SerializeField]
        private MapIconState currentState;
        [SerializeField]
        private bool initStateAtStart;

        public MadLevelLockedConfig config;

        /// <summary>
        /// With no config there is nothing to block, so the result is false. A level whose lock
        /// flag was never saved in the profile counts as locked.
        /// </summary>
        public bool IsLocked
        {
            get
            {
                if (this.config == null)
                {
                    return false;
                }

                if (!MadLevelProfile.IsLockedSet(this.config.levelName))
                {
                    return true;
                }

                return MadLevelProfile.IsLocked(this.config.levelName);
            }
        }

        /// <summary>
        /// True when there is no config or the requirement is empty. False when no level has been
        /// completed yet. Otherwise true only on an exact name match: with requirement "B", a last
        /// completed level "B" gives true and "A" gives false.
        /// </summary>
        public bool IsActive
        {
            get
            {
                if (this.config == null)
                {
                    return true;
                }

                if (this.config.levelCompleteRequirement == string.Empty)
                {
                    return true;
                }

                MadLevelConfiguration.Level lastCompletedLevel = MadTools.GetLastCompletedLevel();
                if (lastCompletedLevel == null)
                {
                    return false;
                }

                string levelName = lastCompletedLevel.name;

                return levelName == this.config.levelCompleteRequirement;
            }
        }

        /// <summary>
        /// Start picks and shows a state only when initStateAtStart is set; otherwise the state
        /// waits for LoadData or one of the Set methods.
        /// </summary>
        private void Start()
        {
            if (this.initStateAtStart)
            {
                ChangeState(GetInitState());
                Show();
            }
        }

        protected void ChangeState(MapIconState newState)
        {
            this.currentState = newState;
        }

        public void Show()
        {
            this.currentState.Show();
        }

        /// <summary>
        /// Stores the config before picking a state, because GetInitState reads it through IsLocked
        /// and IsActive. This method does not call Show.
        /// </summary>
        public void LoadData(MadLevelLockedConfig config)
        {
            this.config = config;
            ChangeState(GetInitState());
        }

        /// <summary>
        /// Unlocked always wins. A locked blocker whose requirement is met uses "Active", but only
        /// if the list has a state with that name; every other case falls back to "Blocked".
        /// </summary>
        protected MapIconState GetInitState()
        {
            if (!IsLocked)
            {
                return this.states.Find(x => x.stateName == "Unblocked");
            }
            else
            {
                if (IsActive)
                {
                    if (states.Find(x => x.stateName == "Active") != null)
                    {
                        return this.states.Find(x => x.stateName == "Active");
                    }
                }
            }

            return this.states.Find(x => x.stateName == "Blocked");
        }

        public void SetBlocked()
        {
            MapIconState blockedState = this.states.Find(x => x.stateName == "Blocked");
            this.currentState = blockedState;

            Show();
        }

        public void SetUnblocked()
        {
            MapIconState unblockedState = this.states.Find(x => x.stateName == "Unblocked");
            this.currentState = unblockedState;
            Show();
        }

        public void SetActive()
        {
            MapIconState activeState = this.states.Find(x => x.stateName == "Active");
            this.currentState = activeState;

            Show();
        }
    }
}
