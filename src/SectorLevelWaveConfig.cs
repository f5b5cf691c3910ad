using UnityEngine;

/// <summary>
/// Enemies, wave counts and kill target for one sector.
/// </summary>
public class SectorLevelWaveConfig : ScriptableObject
{
    // 1 SECTOR - ENEMIES TO SPAWN
    public GameObject sector1;
    public GameObject sector2;
    public GameObject sectorBoss;

    // 1 SECTOR - NUMBER OF WAVES PER SECTOR
    public int sectr1_wave_count;
    public int sectr2_wave_count;
    public int sectr_boss_wave_count;

    // 1 SECTOR - KILL REQUIREMENT
    public int killRequirement;

    public GameObject enemyToSpawn;

}
