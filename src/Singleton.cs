/// <summary>
/// The same scene-held single component as MonoSingleton, under the name PrizeManager uses.
/// </summary>
public class Singleton<T> : MonoSingleton<T> where T : Singleton<T> {
}
