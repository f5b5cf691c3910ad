namespace GarleLin
{
    /// <summary>
    /// The inventory part of the profile's save payload (ProfileSaveData's "i" entry).
    /// </summary>
    [System.Serializable]
    public class InventoryData
    {
    }
}
