/*
 * Cycles through prefabs inside a panel, where Change destroys the shown one, steps the index with
 * wraparound and spawns the next one centred.
 */
using UnityEngine;
using System.Collections.Generic;

public class bl_LEExampleManager : MonoBehaviour 
{
    public Transform Panel;
    public GameObject CurrentObj;
    public List<GameObject> AllPrefabs = new List<GameObject>();
    /// <summary>
    /// This starts at 0, but Change moves before it spawns, so the first forward call shows index
    /// 1.
    /// </summary>
    private int current = 0;

    public void Change(bool forward)
    {
        if(CurrentObj != null)
        {
            Destroy(CurrentObj);
            CurrentObj = null;
        }

        if(forward)
        {
            // With 3 prefabs and current at 2, forward wraps to 0, and backward from 0 goes to 2.
            if(current < (AllPrefabs.Count-1))
            {
                current += 1;
            }
            else
            {
                current = 0;
            }
        }
        else
        {
            if (current > 0)
            {
                current -= 1;
            }
            else
            {
                current = (AllPrefabs.Count - 1);
            }
        }

        CurrentObj = Instantiate(AllPrefabs[current]);
        CurrentObj.transform.SetParent(Panel, false);
        CurrentObj.GetComponent<RectTransform>().anchoredPosition = Vector2.zero;
    }
}
