using System.Collections.Generic;
using UnityEngine;

namespace Gacha
{
    /// <summary>
    /// A gacha machine: its id and drop tables.
    /// </summary>
    public class GachaMachineData : ScriptableObject
    {
        public string id;
        public List<GachaDropTableEntry> dropTables = new List<GachaDropTableEntry>();
    }
}
