/*
 * Picks one drop from an EnemyDropBag at random, weighted by each drop's weight, and passes its
 * prefab to the PoolBossSpawner. GetDropByWeight fills the shared weightList with running totals
 * and rolls a number within the total. ParseWeightToIndex then returns the first entry whose
 * running total reaches the roll. SpawnFromBag works on a fresh copy of the bag; the cached
 * enemyDrops is used only by the test method.
 */
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(EnemyDropBag))]
public class EnemyDropSpawner : MonoBehaviour
{
    [SerializeField]
    private EnemyDropBag enemyDropBag;
    [SerializeField]
    private PoolBossSpawner spawner;
    private List<EnemyDrop> enemyDrops;
    private List<int> weightList;
    // Use this for initialization
    void Start ()
    {
        weightList = new List<int>();
        SetDropBag(enemyDropBag);
    }

    public EnemyDropBag DropBag
    {
        get
        {
            return enemyDropBag;
        }
        set
        {
            enemyDropBag = value;
            SetDropBag(enemyDropBag);
        }
    }

    private void SetDropBag (EnemyDropBag enemyDropBag)
    {
        enemyDrops = enemyDropBag.CopyEnemyDrops();
    }
    public void SpawnFromBag ()
    {
        SpawnFromBag(enemyDropBag);
    }

    public void SpawnFromBag (EnemyDropBag enemyDropBag)
    {
        Transform spawnDrop = GetDropByWeight(enemyDropBag.CopyEnemyDrops());
        if (spawnDrop)
        {
            spawner.SpawnPrefab(spawnDrop);
        }
    }

    private Transform GetDropByWeight(List<EnemyDrop> enemyDrops)
    {
        // The total starts at -1 so each entry stores its inclusive upper bound. Weights 2 and 3
        // give bounds 1 and 4, and the roll is 0 to 4: rolls 0–1 pick the first drop and 2–4 pick
        // the second. An empty bag leaves no bounds, so the index is -1 and nothing spawns.
        int currentTotal = -1;

        weightList.Clear();

        foreach (EnemyDrop drop in enemyDrops)
        {
            currentTotal += drop.GetDropWeight();
            weightList.Add(currentTotal);
        }

        int generatedWeight = Random.Range(0, currentTotal + 1);

        int dropIndex = ParseWeightToIndex(generatedWeight);
        if (dropIndex < 0)
            return null;

        var selectedDrop = enemyDrops[dropIndex];

        if (selectedDrop.DropPrefab)
        return selectedDrop.DropPrefab;

        return null;
    }

    int ParseWeightToIndex (int weight)
    {
        for (int i = 0; i < weightList.Count; i++)
        {
            if (weight <= weightList[i])
                return i;
        }

        return -1;
    }

    //for debug purpose
    public void TestGetDropByWeight ()
    {
        GetDropByWeight(enemyDrops);
    }

    void PrintAllElements<T> (List<T> elementsList)
    {
        foreach (T element in elementsList)
        {
            Debug.LogFormat("element: {0}", element);
        }
    }
}
