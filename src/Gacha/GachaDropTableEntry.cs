using System;

namespace Gacha
{
    /// <summary>
    /// One drop table of a machine and its chance as shown, e.g. "60%".
    /// </summary>
    [Serializable]
    public class GachaDropTableEntry
    {
        public string chance;
        public GachaDropTable dropTable;
    }
}
