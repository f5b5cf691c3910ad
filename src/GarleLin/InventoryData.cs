namespace GarleLin
{
    /// <summary>
    /// The inventory part of the profile's save payload (ProfileSaveData's "i" entry). Like ProfileSaveData, its
    /// property reads or writes the live inventory: InventoryMaintainer's JSON, imported back on load.
    /// </summary>
    [System.Serializable]
    public class InventoryData
    {
        public string Items
        {
            get
            {
                return InventoryMaintainer.Instance.Export();
            }

            set
            {
                InventoryMaintainer.Instance.Import(value);
            }
        }
    }
}
