/*
 * Applies an EnvironmentSet to a fixed scene setup of sprite renderers. Each layer enabled in the
 * set gets its sprites copied in index order, and foreground renderers are also moved to the set's
 * Y position. Every sector blocker gets the set's texture and scale, and the moon is either shown
 * and placed or hidden. Blockers are initialized once, on the first load. The layer arrays are
 * exposed as getter-only properties so EnvironmentDimmer can recolor them.
 */
using System.Collections.Generic;
using DarkTonic.CoreGameKit;
using EasyEditor;
using UnityEngine;
using UnityEngine.UI;

public class EnvironmentLoader : MonoBehaviour
{
    public EnvironmentSet defaultSet;
    public List<EnvironmentSet> environmentSets;

    [Space]
    public bool isMoonEnabled;

    [SerializeField]
    private bool isInitialized;
    [SerializeField]
    private SpriteRenderer[] skies;

    [SerializeField]
    private SpriteRenderer[] bg;

    [SerializeField]
    private SpriteRenderer[] mg;

    [SerializeField]
    private SpriteRenderer[] fg;

    [SerializeField]
    private SectorBlockerDisplay[] blockers;

    [SerializeField]
    private Transform moon;

    public SpriteRenderer[] Skies
    {
        get
        {
            return skies;
        }
    }

    public SpriteRenderer[] BG
    {
        get
        {
            return bg;
        }
    }

    public SpriteRenderer[] MG
    {
        get
        {
            return mg;
        }
    }

    public SpriteRenderer[] FG
    {
        get
        {
            return fg;
        }
    }

    public SectorBlockerDisplay[] Blockers
    {
        get
        {
            return blockers;
        }
    }

    [Inspector]
    public void LoadSet ()
    {
        LoadSet(defaultSet);
    }

    public void LoadSet(int index)
    {
        LoadSet(environmentSets[index]);
    }
    
    public void LoadSet (EnvironmentSet env)
    {

        // isInitialized is serialized, so a value saved as true in the scene skips blocker
        // initialization entirely.
        if (!isInitialized)
        {
            isInitialized = true;
            for (int i = 0; i < blockers.Length; i++)
            {
                blockers[i].Initialize();
            }
        }
        
        

        if (env.skiesEnabled)
            AssignSpriteList(skies, env.skies);
        if (env.bgEnabled)
            AssignSpriteList(bg, env.backgrounds);
        if (env.mgEnabled)
            AssignSpriteList(mg, env.midgrounds);
        if (env.fgEnabled)
        {
            AssignSpriteList(fg, env.foregrounds);

            for (int i = 0; i < fg.Length; i++)
            {
                // Only Y changes; x is kept, and converting the Vector2 to a position sets z to 0.
                fg[i].transform.position = new Vector2(fg[i].transform.position.x, env.foregroundYpos);
            }
        }

        for (int i = 0; i < blockers.Length; i++)
        {
            blockers[i].AssignTexture(env.blocker);
            blockers[i].ModifyScale(env.blockerScale);
        }
        

        if (!env.isMoonEnabled)
        {
            isMoonEnabled = false;
            moon.gameObject.SetActive(false);
            return;
        }
        else
        {
            isMoonEnabled = true;
            moon.gameObject.SetActive(true);
            moon.GetComponent<SpriteRenderer>().sprite = env.moon;
            moon.position = env.moonPosition;
        }
    }

    void AssignSpriteList(SpriteRenderer[] renderers, Sprite[] sprites)
    {
        // The loop runs over the renderer count, so each sprite array in a set needs at least as
        // many entries as the matching renderer array. Extra sprites are ignored.
        for (int i = 0; i < renderers.Length; i++)
        {
            renderers[i].sprite = sprites[i];
        }
    }
}
