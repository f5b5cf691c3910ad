/// <summary>
/// Names of the heroes' plyGame attributes.
/// </summary>
public static class GalviRoPlyGameKeys {
    public const string health = "health";
    public const string attack1 = "attack1";
    public const string attack2 = "attack2";
    public const string attack3 = "attack3";
    public const string skillDamage = "skillDamage";
}
