using System.Collections.Generic;
using UnityEngine;

namespace Gacha
{
    /// <summary>
    /// The scene's gacha machines, looked up by id.
    /// </summary>
    public class GachaMachineManager : SceneSingleton<GachaMachineManager>
    {
        [SerializeField] private List<GachaMachineData> gachaMachines;

        /// <summary>
        /// Null when no machine has the id.
        /// </summary>
        public GachaMachineData GetGachaMachine(string id)
        {
            return gachaMachines.Find(x => x.id == id);
        }
    }
}
