/*
 * Holds a group's ordered map nodes and its blocker node. RefreshIndex numbers the nodes from
 * offset + 1, so an offset of 10 labels them 11, 12, and so on.
 */
using System.Collections.Generic;
using EasyEditor;
using UnityEngine;

namespace GarleLin {
    public class MapNodeGroup : MonoBehaviour {
        public List<MapNode> nodes;

        public MapNode blockerNode;
        public int Count
        {
            get
            {
                return nodes.Count;
            }
        }

        /// <summary>
        /// A call written as RefreshIndex() binds to this overload rather than the
        /// optional-parameter one, and so uses offset 0.
        /// </summary>
        [Inspector]
        public void RefreshIndex()
        {
            RefreshIndex(0);
        }

        public void RefreshIndex(int offset = 0)
        {
            for (int i = 0; i < nodes.Count; i++)
                nodes[i].UpdateIndex(offset + i + 1);
        }
    }
}
