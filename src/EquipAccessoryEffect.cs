/*
 * Shows the accessory equipped on a tagged actor. Start finds the actor by tag, and LoadVFX starts
 * at most one coroutine at a time. The coroutine waits for the item manager and for the actor's
 * character UI to be active, then reads the item in the first equippable slot. It finds the
 * accessory actor with the same name and moves that actor's first child under this object at local
 * zero, hiding the indicator. Every exit clears coInstantiateVFX so LoadVFX can run again.
 */
using System.Collections;
using System.Collections.Generic;
using Devdog.InventoryPro;
using Gacha;
using plyGame;
using UnityEngine;

public class EquipAccessoryEffect : MonoBehaviour
{
	[SerializeField]
	private string actorTag;
	[SerializeField]
	private SpriteRenderer indicator;
	private plyGame.Actor actor;
	private Coroutine coInstantiateVFX;

	// Use this for initialization
	void Start ()
	{
		actor = GameObject.FindWithTag(actorTag).GetComponent<Actor>();
	}

	public void LoadVFX ()
	{
		if(coInstantiateVFX == null)
			coInstantiateVFX = StartCoroutine(CoInstantiateVFX());
	}

	IEnumerator CoInstantiateVFX ()
	{
		yield return new WaitUntil(() => ActorItemManager.instance != null);
		var characterUI = PlayerInventoryManager.instance.GetCharacterUI(actor.Name());
		yield return new WaitUntil(() => characterUI.gameObject.activeSelf);
		var equipSlot = characterUI.equippableSlots[0];
		var accessory = (UpgradeableItem)equipSlot.slot.item;

		if(accessory == null)
		{
			coInstantiateVFX = null;
			yield break;
		}

		var accessoryActor = ActorItemManager.instance.Find(accessory.name);
		if(accessoryActor == null)
		{
			coInstantiateVFX = null;
			yield break;
		}
		yield return new WaitUntil(() => accessoryActor.actorClass != null);
		var equip = accessoryActor.transform.GetChild(0);
		equip.gameObject.SetActive(true);
		equip.SetParent(transform);
		equip.localPosition = Vector3.zero;
		indicator.enabled = false;

		coInstantiateVFX = null;
	}
}
