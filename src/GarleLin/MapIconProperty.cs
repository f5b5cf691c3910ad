/*
 * Base class for icon parts: Load records the level name, and Show and Hide do nothing until a
 * subclass overrides them.
 */
using MadLevelManager;
using UnityEngine;

namespace GarleLin {
    public class MapIconProperty : MonoBehaviour {
        protected string levelName;

        public virtual void Load(string levelName)
        {
            this.levelName = levelName;
        }

        public virtual void Show() { }

        public virtual void Hide() { }
    }
}
