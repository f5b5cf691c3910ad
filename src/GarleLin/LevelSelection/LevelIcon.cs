/*
 * Holds the MadLevelConfiguration.Level behind one level-selection icon and exposes its name and
 * arguments. While the component is enabled, it keeps itself listed in the scene's
 * LevelIconManager.
 */
namespace GarleLin.LevelSelection
{
    using MadLevelManager;
    using UnityEngine;

    public class LevelIcon : MonoBehaviour
    {
        [SerializeField]
        private MadLevelConfiguration.Level level;

        public string Name
        {
            get { return this.level.name; }
        }

        public string Arguments
        {
            get { return this.level.arguments; }
        }

        /// <summary>
        /// Name and Arguments read this level, so Init or serialized data must set it before they
        /// are used.
        /// </summary>
        public void Init(MadLevelConfiguration.Level level)
        {
            this.level = level;
        }

        private void OnEnable()
        {
            // Registers on every enable. OnDisable and OnDestroy both unregister, and the manager
            // ignores an icon that is not listed, so the double call does no harm.
            LevelIconManager.instance.RegisterIcon(this);
        }

        private void OnDisable()
        {
            LevelIconManager.instance.UnRegisterIcon(this);
        }

        private void OnDestroy()
        {
            LevelIconManager.instance.UnRegisterIcon(this);
        }
    }
}
