/*
 * Describes an asset listing the world configurations that make up the map, in list order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GarleLin
{
    [CreateAssetMenu(menuName = "GarleLin/MapConfig")]
    [Serializable]
    public class MapConfig : ScriptableObject
    {
        public List<MapWorldConfig> worlds;
    }
}
