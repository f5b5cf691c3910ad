/*
 * Toggles per-sector spawn points and blockers, each picked by sector index from Inspector arrays.
 * Blocking entry raises the west blocker and turns off the entry trigger, blocking exit uses the
 * east blocker, and BlockSector does both.
 */
using UnityEngine;
using UnityEngine.Events;

public class SectorController : MonoSingleton<SectorController> {
    [SerializeField] private SectorBlocker[] sectorBlockers;
    [SerializeField] private Transform[] sectorSpawnPoints;

    public void SpawnPointsEnabled(int sectorIndex, bool isEnabled) {
        sectorSpawnPoints[sectorIndex].gameObject.SetActive(isEnabled);
    }

    /// <summary>
    /// The entry trigger is always set to the opposite of the blocked state.
    /// </summary>
    public void BlockSectorEntry(int sectorIndex, bool isBlocked) {
        var sectorToBlock = sectorBlockers[sectorIndex];
        sectorToBlock.EnableWestBlocker(isBlocked);
        sectorToBlock.EnableEntryTrigger(!isBlocked);
    }

    public void BlockSectorExit(int sectorIndex, bool isBlocked) {
        var sectorToBlock = sectorBlockers[sectorIndex];
        sectorToBlock.EnableEastBlocker(isBlocked);
    }
    
    public void BlockSector(int sectorIndex, bool isBlocked) {
        var sectorToBlock = sectorBlockers[sectorIndex];
        sectorToBlock.EnableEastBlocker(isBlocked);
        sectorToBlock.EnableWestBlocker(isBlocked);
        sectorToBlock.EnableEntryTrigger(!isBlocked);
    }
}
