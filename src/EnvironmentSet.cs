/*
 * Asset describing a background set: sprite arrays for sky, background, midground and foreground
 * layers, each with an enable flag, plus a blocker texture and scale and a moon sprite, position
 * and flag.
 */
using UnityEngine;

public class EnvironmentSet : ScriptableObject
{
    public string SetName = "Environment_1";
    [SpaceAttribute(3)]
    public bool skiesEnabled; // Checkbox
    public Sprite[] skies;
    [SpaceAttribute]
    public bool bgEnabled; // Checkbox
    public Sprite[] backgrounds;
    [SpaceAttribute]
    public bool mgEnabled; // Checkbox
    public Sprite[] midgrounds;
    [SpaceAttribute]
    public bool fgEnabled; // Checkbox
    public Sprite[] foregrounds;
    public float foregroundYpos;
    [SpaceAttribute]
    public Texture blocker;
    /// <summary>
    /// Default blocker scale is 5.25 by 10.5, twice as tall as wide.
    /// </summary>
    public Vector2 blockerScale = new Vector2(5.25f, 10.5f);
    [SpaceAttribute(3)]
    public Sprite moon;
    public Vector2 moonPosition;
    public bool isMoonEnabled;
}
