/*
 * A level-select icon for one level. Init stores the configuration, group and index, then fires
 * one event from each pair (locked or unlocked, completed or not completed), passing the level's
 * name. The `level` property looks up the level again on every read, and `locked`, `completed` and
 * Repaint all read its name. Configuration therefore has to be set, normally through Init, before
 * any of them is used. Repaint and the two setters keep four object lists in step with the lock
 * and completion flags stored in MadLevelProfile.
 */
using System;
using System.Collections.Generic;
using MadLevelManager;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using Level = MadLevelManager.MadLevelConfiguration.Level;

namespace GarleLin.LevelSelect {
    public class LevelIcon : MonoBehaviour {
        [System.Serializable]
        public class InitEvent : UnityEvent<string> { }

        //######
        // references
        [SerializeField]
        private TextMeshProUGUI nameText;
        
        [SerializeField]
        private TextMeshProUGUI levelIndexText;
        
		/// <summary>
		/// Position inside the group, passed to GetLevel; displayLevelIndex is only the number
		/// written to the text.
		/// </summary>
		public int levelIndex;
		[HideInInspector]
        public int displayLevelIndex;
        
		/// <summary>
		/// Stays -1 until Init or the levelGroup setter assigns a group.
		/// </summary>
		private int _levelGroup = -1;
        private MadLevelConfiguration _configuration;

		[SerializeField]
        private List<GameObject> showWhenLevelLocked;
        [SerializeField]
        private List<GameObject> showWhenLevelUnlocked;
        [SerializeField]
        private List<GameObject> showWhenLevelCompleted;
        [SerializeField]
        private List<GameObject> showWhenLevelNotCompleted;

		public InitEvent OnInit;
        public InitEvent OnCompleted;
        public InitEvent OnUnlocked;
        public InitEvent OnLocked;
        public InitEvent OnNotCompleted;
		
        public MadLevelConfiguration configuration {
            get { return _configuration; }
            set { _configuration = value; }
        }

        public int levelGroup {
            get {
                return _levelGroup;
            }
            set {
                _levelGroup = value;
            }
        }

        /// <summary>
        /// The getter asks the profile on each read; the setter writes the profile first, then
        /// shows one of the two completion lists and hides the other.
        /// </summary>
        public bool completed {
            get { return MadLevelManager.MadLevelProfile.IsCompleted(level.name); }
            set {
                MadLevelManager.MadLevelProfile.SetCompleted(level.name, value);
                ChangeState(showWhenLevelCompleted, value);
                ChangeState(showWhenLevelNotCompleted, !value);
            }
        }
		
		void Enable(List<GameObject> objects) {
			ChangeState(objects, true);
		}

		void Disable(List<GameObject> objects) {
			ChangeState(objects, false);
		}

        public bool locked {
            get
            {
                if (!MadLevelManager.MadLevelProfile.IsLocked(level.name))
                    return false;
                else
                    return true;
            }
            // The whole setter is skipped while the GameObject is inactive, so neither the profile
            // nor the lists change then; outside play mode it toggles the lists but leaves the
            // profile alone.
            set
            {
                if (!MadGameObject.IsActive(gameObject)) return;
                
                if (Application.isPlaying)
                    MadLevelManager.MadLevelProfile.SetLocked(level.name, value);
                
				ChangeState(showWhenLevelLocked, value);
                ChangeState(showWhenLevelUnlocked, !value);
            }
        }

        /// <summary>
        /// Children are searched again on every read, so keep the result instead of reading this in
        /// a loop.
        /// </summary>
        public List<MadLevelProperty> properties {
            get { return MadTransform.FindChildren<MadLevelProperty>(transform); }
        }

        /// <summary>
        /// Null while configuration is unset, so Repaint does nothing in that state.
        /// </summary>
        public Level level {
            get {
                if(configuration != null)
                    return configuration.GetLevel(MadLevel.Type.Level, levelGroup, levelIndex);
				return null;
            }
        }

        /// <summary>
        /// globalLevelIndex at its default of -1 means levelIndex is displayed: Init(cfg, 2, 1)
        /// shows 2, while Init(cfg, 2, 1, 14) shows 14.
        /// </summary>
        public void Init(MadLevelConfiguration configuration, int levelIndex, int levelGroup, int globalLevelIndex = -1) {
            this.configuration = configuration;
            this.levelGroup = levelGroup;
            this.levelIndex = levelIndex;
            this.displayLevelIndex = globalLevelIndex != -1 ? globalLevelIndex : levelIndex;
			
			// The events fire in a fixed order: OnInit, then the lock-state event, then the
			// completion-state event.
			if(OnInit != null)
				OnInit.Invoke(level.name);
			
			if(locked)
			{
				if(OnLocked != null)
					OnLocked.Invoke(level.name);
			}
			else
			{
				if(OnUnlocked != null)
					OnUnlocked.Invoke(level.name);
			}
			
			if(completed)
			{
				if(OnCompleted != null)
					OnCompleted.Invoke(level.name);
			}
			else
			{
				if(OnNotCompleted != null)
					OnNotCompleted.Invoke(level.name);
			}
        }

        /// <summary>
        /// Only refreshes visuals and fires no events; it also leaves the lists untouched when
        /// level is null.
        /// </summary>
        public void Repaint() {
            if(level != null) {
                if(nameText != null)
                {
                    nameText.text = level.name;
                }
					
					
                if(levelIndexText != null)
                {
                    levelIndexText.text = displayLevelIndex.ToString();
                }
                    
                ChangeState(showWhenLevelLocked, locked);
                ChangeState(showWhenLevelUnlocked, !locked);
                ChangeState(showWhenLevelCompleted, completed);
                ChangeState(showWhenLevelNotCompleted, !completed);
            }
        }
		
		/// <summary>
		/// Null entries in a list are skipped, but the list itself must have been assigned.
		/// </summary>
		void ChangeState(List<GameObject> objects, bool state) {
			for (int i = 0; i < objects.Count; i++) {
				GameObject obj = objects[i];
				if(obj == null) continue;
				obj.SetActive(state);
			}
		}
    }
}
