/*
 * Loads the game session from a fixed save slot one frame after Start, and adds inspector buttons
 * to save or load that slot.
 */
using plyGame;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace Gacha
{
	public class SessionSaveLoad : MonoBehaviour
	{
		[SerializeField]
		private int saveSlot;

		private void Start()
		{
			StartCoroutine(CoStart());
        } 
        protected IEnumerator CoStart()
        {
			// Yielding once delays the load by a frame, after other Start calls of this frame.
			yield return null;
			Load();
        }

        private void OnDisable()
		{

		}

		private void OnDestroy()
		{
        }

        [EasyEditor.Inspector]
		public void Save()
		{
			GameGlobal.SetActiveSaveSlot(saveSlot);
			GameGlobal.SaveGameSession();
        }

        [EasyEditor.Inspector]
		public void Load()
		{
			GameGlobal.SetActiveSaveSlot(saveSlot);
			GameGlobal.LoadGameSession();
		}



	}
}
