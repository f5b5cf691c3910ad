// Stand-in for A* Pathfinding's AIPath agent: no path is searched; while canMove the agent walks straight toward
// its target each frame (on x and y, at speed units a second) until it is within endReachedDistance.
using UnityEngine;

namespace Pathfinding
{
    public class AIPath : MonoBehaviour
    {
        public Transform target;
        public float speed = 3f;
        public float endReachedDistance = 0.2f;
        public float rotationSpeed = 360f;
        public bool canMove = true;
        public bool canSearch = true;

        /// <summary>True after SearchPath until RemovePath, for the host to read.</summary>
        public bool hasPath { get; private set; }

        public void SearchPath() { hasPath = target != null; }
        public void RemovePath() { hasPath = false; }

        void Update()
        {
            if (!canMove || target == null) return;
            Vector2 from = transform.position, to = target.position;
            if (Vector2.Distance(from, to) < endReachedDistance) return;
            var next = Vector2.MoveTowards(from, to, speed * Time.deltaTime);
            transform.position = new Vector3(next.x, next.y, transform.position.z);
        }
    }

    /// <summary>The path agent component the game's characters carry.</summary>
    public class AIPathAgent : AIPath { }
}
