/*
 * Starts Unity's unused-asset unload and, in a coroutine polling at each frame end, waits for it
 * to finish before logging and invoking the serialized completion event.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Events;

public class UnusedAssetsUnloader : MonoBehaviour {
    [SerializeField]
    private UnityEvent onUnloadFinished;

    public void UnloadUnusedAssets() {
        StartCoroutine(CoAsyncUnload(Resources.UnloadUnusedAssets()));
    }

    private IEnumerator CoAsyncUnload(AsyncOperation async)
    {
        while (!async.isDone) {
            yield return new WaitForEndOfFrame();
        }

        Debug.Log("UNLOADED ALL UNUSED ASSETS");
        onUnloadFinished.Invoke();
    }
}
