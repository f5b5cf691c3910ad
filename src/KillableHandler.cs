/*
 * Sets the Killable's isInvincible field, then calls its IsInvincible method.
 */
using DarkTonic.CoreGameKit;
using UnityEngine;

public class KillableHandler : MonoBehaviour
{
    public Killable myKillable;


    public void EnableInvincibility(bool isInvincible)
    {
        myKillable.isInvincible = isInvincible;
        myKillable.IsInvincible();
    }
}
