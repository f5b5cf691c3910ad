/*
 * Starts a boss fight: enables the spawn points of the next sector slot, hides the progression
 * arrow, picks a boss index from the sector number, spawns that boss and stores its Transform.
 */
using NodeCanvas.Framework;
using UnityEngine;
using ParadoxNotion.Design;

public class SpawnBoss : ActionTask
{
    public BBParameter<int> currentSector;
    public BBParameter<int> sectorAmount;
    public BBParameter<int> bossAmount;
    public BBParameter<BossStats> bossStats;
    public BBParameter<Transform> bossReference;

	protected override void OnExecute()
	{
        //reannounce spawnpoint enabled
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled((currentSector.value + 1) % 3, true);

        //hide sector progression arrow
        MonoSingleton<UIController>.Instance.ShowProgressionArrow(false);

        // Integer division: with 3 sectors per boss, sectors 0 to 2 give 0 and sector 7 gives 2; a
        // zero sectorAmount throws here.
        int bossIndex = (currentSector.value / sectorAmount.value);

        if (bossIndex >= bossAmount.value)    //keep spawning the last boss
            bossIndex = bossAmount.value - 1;

        Debug.LogFormat("BOSS INDEX [{0}]", bossIndex);

        Transform boss = MonoSingleton<SpawnManager>.Instance.SpawnBoss(bossIndex);
        bossReference.value = boss;
		EndAction(true);
	}
}
