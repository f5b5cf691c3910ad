/*
 * Tracks whether this is the first playthrough. SetFirstplaythrough marks it when the
 * first_playthrough pref is 0 or absent, and IsFirstPlaythrough reports that flag once, then
 * clears it.
 */
using UnityEngine;

public class FirstPlaythroughChecker : MonoSingleton<FirstPlaythroughChecker> {
    [SerializeField] private GenericChecker checker;

    public GenericChecker Checker {
        get {
            return checker;
        }
    }
    public void SetFirstplaythrough() {
        checker.IsChecked = PlayerPrefs.GetInt("first_playthrough", 0) == 0;
        
        Debug.LogFormat("first playthrough mainmenu: {0}", checker.IsChecked);
    }

    public bool IsFirstPlaythrough() {
        var firstPlaythrough = checker.IsChecked;
        checker.IsChecked = false;
        return firstPlaythrough;
    }
}
