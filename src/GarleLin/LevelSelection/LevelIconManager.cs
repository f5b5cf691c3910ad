/*
 * Keeps a scene-wide list of LevelIcon components. Init replaces the list with an empty one.
 * Register skips icons already present and UnRegister skips absent ones, so an icon is listed at
 * most once through these calls.
 */
namespace GarleLin.LevelSelection
{
    using System.Collections.Generic;
    using UnityEngine;

    public class LevelIconManager : SceneSingleton<LevelIconManager>
    {
        [SerializeField]
        private List<LevelIcon> icons;

        public override void Init()
        {
            this.icons = new List<LevelIcon>();
        }

        public void RegisterIcon(LevelIcon icon)
        {
            if (this.icons.Contains(icon))
            {
                return;
            }

            this.icons.Add(icon);
        }

        public void UnRegisterIcon(LevelIcon icon)
        {
            if (!this.icons.Contains(icon))
            {
                return;
            }

            this.icons.Remove(icon);
        }
    }
}
