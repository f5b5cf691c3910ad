/*
 * Base class for a level layout. The static currentLayout lets PlayMaker actions reach the active
 * layout, and the two static strings are the profile keys for the fresh unlocked and fresh
 * completed levels. Its virtual methods do nothing here; MadMapLayout overrides them.
 */
namespace GarleLin
{
    using MadLevelManager;
    using UnityEngine;

    public class MadLayout : MonoBehaviour
    {
        public static MadLayout currentLayout;

        public static string FreshUnlockedLevelProperty = "fresh_unlocked_level";

        public static string FreshCompletedLevelProperty = "fresh_completed_level";

        protected MadLevelConfiguration configuration;
        
        public virtual MadIcon GetIcon(string levelName)
        {
            return null;
        }

        public virtual void Generate()
        {
        }

        public virtual void Show()
        {
        }
    }
}
