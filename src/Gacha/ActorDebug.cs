/*
 * Adds inspector buttons that load or save the assigned actor under its own name, and that raise
 * its experience attribute's base value by one.
 */
using UnityEngine;
using MEC;
using UnityEngine.UI;

namespace Gacha
{
	public class ActorDebug : MonoBehaviour
	{
		public plyGame.Actor actor;
		
		private void OnEnable()
		{

		}
		[EasyEditor.Inspector]
		public void Load()
		{
			actor.Load(actor.Name());
		}
		
		[EasyEditor.Inspector]
		public void Save()
		{
			actor.Save(actor.Name());
		}

		[EasyEditor.Inspector]
		public void Add1Experience()
		{
			actor.actorClass.GetAttribute("experience").ChangeBaseValueBy(1);
		}
	}
}
