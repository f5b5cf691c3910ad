using UnityEngine;

/// <summary>
/// A component the scene holds once: instance is set when it wakes, then Init runs.
/// </summary>
public class SceneSingleton<T> : MonoBehaviour where T : SceneSingleton<T> {
    public static T instance;

    protected virtual void Awake() {
        instance = (T)this;
        Init();
    }

    public virtual void Init() {
    }
}
