/*
 * Node action that preloads pools in a coroutine, spreading the work over frames with pauses
 * between batches. Each listed prefab is spawned its given number of times, then all its copies
 * are despawned. A final wait, a timing log and a successful end follow.
 */
using DarkTonic.CoreGameKit;
using NodeCanvas.Framework;
using System.Collections;
using UnityEngine;

public class PoolbossManualPreload : ActionTask {
    [System.Serializable]
    public struct PrefabInstances {
        public Transform transform;
        public int instances;
    };

    public BBParameter<System.Collections.Generic.List<PrefabInstances>> prefabInstances;
    public BBParameter<int> maxSpawnPerFrame;
    public BBParameter<int> waitFrameAmount;
    public BBParameter<int> endWaitFrameAmount;

    protected override void OnExecute() {
        StartCoroutine(ThrottledSpawn());
    }

    private IEnumerator ThrottledSpawn() {
        var startTime = Time.time;
        var spawnedThisFrame = 0;
        foreach (var prefabInstance in prefabInstances.value) {
            for (int i = 0; i < prefabInstance.instances; i++) {
                var spawned = PoolBoss.Spawn(prefabInstance.transform, Vector3.zero, Quaternion.identity, null);
                Debug.LogFormat("spawning {0}", spawned.name);
                // The count runs across prefabs and the check uses ==, so a limit of 0 or below
                // never pauses.
                if (++spawnedThisFrame == maxSpawnPerFrame.value) {
                    spawnedThisFrame = 0;
                    var waitFrames = waitFrameAmount.value;

                    // Post-decrement against -1 loops value+1 times: 2 waits three frame ends, and
                    // 0 still waits one.
                    while (waitFrames-- > -1) {
                        yield return new WaitForEndOfFrame();
                    }
                }
            }

            PoolBoss.DespawnAllOfPrefab(prefabInstance.transform);
        }

        var endWaitFrames = endWaitFrameAmount.value;

        while (endWaitFrames-- > -1) {
            yield return new WaitForEndOfFrame();
        }

        Debug.LogFormat("{1} load time: {0}", Time.time - startTime, name);

        EndAction(true);
    }
}
