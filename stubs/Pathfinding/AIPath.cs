// Stand-in for A* Pathfinding's AIPath agent: a plain state holder (target, reach distance, move and search flags,
// whether a path is held); nothing is searched or moved here, the host moves the objects.
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public Transform target;
        public float endReachedDistance = 0.2f;
        public float rotationSpeed = 360f;
        public bool canMove = true;
        public bool canSearch = true;

        /// <summary>True after SearchPath until RemovePath, for the host to read.</summary>
        public bool hasPath { get; private set; }

        public void SearchPath() { hasPath = target != null; }
        public void RemovePath() { hasPath = false; }
    }

    /// <summary>The path agent component the game's characters carry.</summary>
    public class AIPathAgent : AIPath { }
}
