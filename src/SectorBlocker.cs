using UnityEngine;

/// <summary>
/// One sector's walls and entry trigger, switched on and off by SectorController.
/// </summary>
public class SectorBlocker : MonoBehaviour {
    [SerializeField] private GameObject westBlocker;
    [SerializeField] private GameObject eastBlocker;
    [SerializeField] private GameObject entryTrigger;

    public void EnableWestBlocker(bool isEnabled) {
        westBlocker.SetActive(isEnabled);
    }

    public void EnableEastBlocker(bool isEnabled) {
        eastBlocker.SetActive(isEnabled);
    }

    public void EnableEntryTrigger(bool isEnabled) {
        entryTrigger.SetActive(isEnabled);
    }
}
