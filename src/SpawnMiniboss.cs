/*
 * Starts a miniboss fight: enables the next sector slot's spawn points, hides the progression
 * arrow, picks an index from the sector number, spawns that miniboss and stores its Transform.
 */
using NodeCanvas.Framework;
using UnityEngine;
using ParadoxNotion.Design;

public class SpawnMiniboss : ActionTask
{
    public BBParameter<int> currentSector;
    public BBParameter<int> sectorAmount;
    public BBParameter<int> minibossAmount;
    public BBParameter<Transform> minibossReference;

	protected override void OnExecute()
	{
        //reannounce spawnpoint enable ment
        MonoSingleton<SectorController>.Instance.SpawnPointsEnabled((currentSector.value + 1) % 3, true);

        //hide sector progression arrow
        MonoSingleton<UIController>.Instance.ShowProgressionArrow(false);


        // With 2 sectors per miniboss, sector 5 gives index 2.
        int minibossIndex = (currentSector.value / sectorAmount.value);

        // Past the end the index cycles through the last three: with 5 minibosses, index 5 becomes
        // 5 mod 3 plus 2, so 4, index 6 gives 2 and index 7 gives 3.
        if (currentSector.value / sectorAmount.value >= minibossAmount.value)
        {
            minibossIndex %= 3;
            minibossIndex += (minibossAmount.value - 3);   //cycle through the last 3 mini-bosses for the rest of encounters.
        }


        Debug.LogFormat("miniboss index [{0}]", minibossIndex);

        Transform miniboss = MonoSingleton<SpawnManager>.Instance.SpawnMiniboss(minibossIndex);
        minibossReference.value = miniboss;

        EndAction(true);
	}
}
