/// <summary>
/// PlayerPrefs keys and the hero names stored under them.
/// </summary>
public static class LaLunaPlayerPrefKeys {
    public const string SelectedCharacter = "selected_character";
    public const string TristanCharacter = "Tristan";
    public const string MaliaCharacter = "Malia";

    public const string TrainingDuration = "training_duration";
    public const string TrainingTimeStart = "training_time_start";
    public const string TrainingCharacter = "training_character";
}
