/*
 * Shows a character's rank and two layers per bar: its own stats, and those stats plus the stats
 * of the item in its first equipment slot. The coroutine waits for the actor's class, the item
 * manager and the character's UI panel, then finds the equipped item's actor by the item's name.
 * Before loading, it sets the simple bonus to 0 on every attribute not listed in
 * excludeAttributes. The bonus layer adds the item's floored fraction to the character's own
 * fraction.
 */
using System.Collections;
using System.Collections.Generic;
using Devdog.InventoryPro;
using UnityEngine;
using Gacha;
using plyGame;

public class StatsDisplayCharacter : StatsDisplay
{
    [SerializeField] private string currentStatsId = null;
    [SerializeField] private string bonusStatsId = null;
    /// <summary>
    /// These attribute idents keep their simple bonus; the list must be assigned because Exists is
    /// called on it.
    /// </summary>
    [SerializeField] private List<string> excludeAttributes = null;
    [SerializeField] private TMPro.TextMeshProUGUI rankText = null;

    [SerializeField] private Actor actor = null;

    private CharacterUI charUI = null;
    private EquippableSlot equipSlot = null;
    private UpgradeableItem accessory = null;
    private Actor accessoryActor = null;

    private ActorAttribute itemAttribute = null;

    public void RefreshStatsDisplay()
    {
        StartCoroutine(CoRefreshStats(actor));
    }

    private IEnumerator CoRefreshStats(Actor actor)
    {
        // This wait checks the field actor, while the last wait checks the parameter;
        // RefreshStatsDisplay passes the same object to both.
        yield return new WaitUntil(() => this.actor.actorClass != null);
        yield return new WaitUntil(() => ActorItemManager.instance != null);
        charUI = PlayerInventoryManager.instance.GetCharacterUI(actor.Name());
        // GetCharacterUI must return a panel; the coroutine then waits until that panel's object
        // is active.
        yield return new WaitUntil(() => charUI.gameObject.activeSelf == true);
        equipSlot = charUI.equippableSlots[0];
        // An empty slot gives null here, and an item of another type makes the cast throw.
        accessory = (UpgradeableItem)equipSlot.slot.item;
        // Cleared so that an item unequipped since the last refresh adds no bonus.
        accessoryActor = null;
        if(accessory != null)
        {
            // The item actor is matched by the item's name; with no match, accessoryActor stays
            // null and the bonus is 0.
            accessoryActor = ActorItemManager.instance.Find(accessory.name);
            if(accessoryActor != null)
            {
                yield return new WaitUntil(() => accessoryActor.actorClass != null);
            }
        }

        yield return new WaitUntil(() => actor.actorClass != null);
        RefreshStats(actor);
    }

    private void RefreshStats(Actor actor)
    {
        rankText.text = string.Format("Rank {0}", actor.actorClass.currLevel);
        ClearActorBonusValues(actor);
        LoadStats(actor);
        if (healthBar)
        {
            healthBar.UpdateStatus(currentStatsId, Mathf.Clamp(Health, minHealthPercent, 1), 1);
            // Each part is floored separately before adding, so 0.4 plus 0.2 gives 0.6 on the
            // bonus layer, capped at 1.
            float barBonus = accessoryActor == null ? 0 : RoundDecimal(GetHealth(accessoryActor) / maxHealth, 1);
            healthBar.UpdateStatus(bonusStatsId, Mathf.Clamp(Health + barBonus, minHealthPercent, 1), 1);
        }
        if (attackBar)
        {
            attackBar.UpdateStatus(currentStatsId, Mathf.Clamp(Attack, minAttackPercent, 1), 1);
            float barBonus = accessoryActor == null ? 0 : RoundDecimal(GetAttack(accessoryActor) / maxAttack, 1);
            attackBar.UpdateStatus(bonusStatsId, Mathf.Clamp(Attack + barBonus, minAttackPercent, 1), 1);
        }
        if (skillBar)
        {
            skillBar.UpdateStatus(currentStatsId, Mathf.Clamp(Skill, minSkillPercent, 1), 1);
            float barBonus = accessoryActor == null ? 0 : RoundDecimal(GetSkill(accessoryActor) / maxSkill, 1);
            skillBar.UpdateStatus(bonusStatsId, Mathf.Clamp(Skill + barBonus, minSkillPercent, 1), 1);
        }
    }

    private void ClearActorBonusValues(Actor actor)
    {
        // Walks every attribute and skips any whose ident appears in excludeAttributes.
        foreach (ActorAttribute att in actor.actorClass.attributes)
        {
            if (excludeAttributes.Exists(x => x == att.def.ident))
            {
                continue;
            }
            ActorAttribute actorAttribute = actor.actorClass.GetAttribute(att.def.ident);
            actorAttribute.SetSimpleBonus(0);
        }
    }
}
