// Stand-in for Energy Bar Toolkit's EnergyBar and its uGUI spawner: lets the game's scripts run here without the
// plug-in. A bar keeps its value (0 to 1) for the host to read; nothing is drawn.
using UnityEngine;

public class EnergyBar : MonoBehaviour
{
    public float ValueF { get; private set; } = 1f;

    public void SetValueF(float value) { ValueF = Mathf.Clamp01(value); }
}

namespace EnergyBarToolkit
{
    /// <summary>Makes its own bar from barPrefab (under itself) when first asked for it.</summary>
    public class EnergyBarSpawnerUGUI : MonoBehaviour
    {
        public EnergyBar barPrefab;
        EnergyBar spawned;

        public EnergyBar instance
        {
            get
            {
                if (spawned == null && barPrefab != null)
                {
                    spawned = Instantiate(barPrefab, transform);
                    spawned.gameObject.SetActive(true);
                }
                return spawned;
            }
        }
    }
}
