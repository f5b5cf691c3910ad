/*
 * One visual state of a map icon. Load passes the level name only to the shown properties. Show
 * calls Show on the shown properties and Hide on the hidden ones. Separate helpers toggle the
 * object lists, set the level number and send "BEGIN" to each PlayMaker FSM.
 */
using System.Collections;
using System.Collections.Generic;
using DoozyUI;
using TMPro;
using DG.Tweening;
using PathologicalGames;
using UnityEngine;

namespace GarleLin {
    public class MapIconState : MonoBehaviour {
        public string stateName;
        public List<MapIconProperty> shownProperties;
        public List<MapIconProperty> hiddenProperties;
        public List<GameObject> shownObjects;
        public List<GameObject> hiddenObjects;
        public TextMeshProUGUI levelNumber;

        public List<PlayMakerFSM> transitionFSM;

        /// <summary>
        /// True from Start until the component is disabled; CoShow waits on it.
        /// </summary>
        private bool onStarted;

        // Use this for initialization
        private void Start()
        {
            onStarted = true;
        }

        public void Load(string levelName)
        {
            for (int i = 0; i < shownProperties.Count; i++)
                shownProperties[i].Load(levelName);
        }

        private void OnDisable()
        {
            onStarted = false;
        }

        /// <summary>
        /// Waits until Start has run, then one more frame, before calling Show.
        /// </summary>
        private IEnumerator CoShow()
        {
            yield return new WaitUntil(() => onStarted);
            yield return null;
            Show();
        }

        public void Show()
        {
            for (int i = 0; i < shownProperties.Count; i++)
                shownProperties[i].Show();

            for (int i = 0; i < hiddenProperties.Count; i++)
                hiddenProperties[i].Hide();
        }

        protected void PlayTransitionFSM()
        {
            for (int i = 0; i < transitionFSM.Count; i++)
                transitionFSM[i].Fsm.Event("BEGIN");
        }

        protected void ShowObjects()
        {
            for (int i = 0; i < shownObjects.Count; i++)
                shownObjects[i].SetActive(true);
        }

        protected void HideObjects()
        {
            for (int i = 0; i < hiddenObjects.Count; i++)
                hiddenObjects[i].SetActive(false);
        }

        /// <summary>
        /// levelNumber must be assigned in the inspector.
        /// </summary>
        public void SetLevelNumber(int number)
        {
            levelNumber.text = number.ToString();
        }
    }
}
