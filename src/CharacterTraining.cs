/*
 * Runs a timed, persistent level-up training for one of two actors, Tristan or Malia. The end
 * time, start time and trainee name are kept in PlayerPrefs, so a training that was running when
 * the game closed resumes through Init and ContinueTraining. AttemptTraining and
 * AttemptSkipTraining pick the trainee and show a priced confirmation. StartTraining writes the
 * stamps and launches the ITrain coroutine, which reports the remaining time each second. When the
 * end time passes, or SkipTraining moves it into the past, FinishITrain raises the trainee's level
 * by one, clears the name stamp and saves.
 */
using System;
using System.Collections;
using plyGame;
using GarleLin;
using UnityEngine;
using UnityEngine.Events;

public class CharacterTraining : MonoSingleton<CharacterTraining> {
    public enum CharacterType {
        Tristan,
        Malia
    }

    #region serialized fields
    [SerializeField] private UnityEvent onFinishTraining;
    [SerializeField] private TrainingHandler trainingHandler;
    [SerializeField] private Gacha.PlayerPrefsStringSaveLoad playerPrefsString;
    [SerializeField] private NotificationShowHide notif;
    [SerializeField] private Actor tristan, malia;
    #endregion serialized fields

    #region player prefs keys
    /// <summary>
    /// Filled in Start; the stamp reads and writes below use these keys, so Init and the training
    /// calls need Start to have run first.
    /// </summary>
    private string timerStartKey;
    private string timerKey;
    private string characterKey;
    #endregion player prefs keys

    /// <summary>
    /// Handle of the running ITrain coroutine, kept so SkipTraining can stop it.
    /// </summary>
    private Coroutine training;
    /// <summary>
    /// Backing field of Trainee; FinishITrain tests it directly after assigning through the
    /// property.
    /// </summary>
    private Actor trainee;

    private void Start() {
        timerKey = LaLunaPlayerPrefKeys.TrainingDuration;
        timerStartKey = LaLunaPlayerPrefKeys.TrainingTimeStart;
        characterKey = LaLunaPlayerPrefKeys.TrainingCharacter;
    }

    #region public methods

    /// <summary>
    /// Sets up the handler, then either resumes a running training or completes one whose end time
    /// passed while no coroutine was running.
    /// </summary>
    public void Init() {
        trainingHandler.Init();
        ContinueTraining();
    }

    public void AttemptTristanTraining() {
        AttemptTraining(tristan);
    }

    public void AttemptMaliaTraining() {
        AttemptTraining(malia);
    }

    private void AttemptTraining(Actor actor) {
        // Only one training runs at a time; while the end stamp lies in the future, nothing
        // happens.
        if (HasFinishedTraining() == false) {
            return;
        }

        var isTristan = (actor == tristan);
        var name = (!isTristan) ? "Malia" : "Tristan";
        Trainee = (isTristan) ? tristan : malia;
        Debug.LogFormat("current level: {0}", actor.actorClass.currLevel);

        var menus = new string[] { "Okay" };
        var actions = new UnityAction[1];

        // The shop product id follows the trainee's current level, so level 3 gives "training_3".
        // It is stored under SHOP_TRAINING and then read back for the lookup.
        PlayerPrefs.SetString("SHOP_TRAINING", $"training_{actor.actorClass.currLevel}");
        var iap = SIS.IAPManager.GetIAPObject(PlayerPrefs.GetString("SHOP_TRAINING", "training_1"));

        DoozyUI.UIManager.ShowNotification(
            "Confirmation_Training",
            -1,
            false,
            $"Train {name}?",
            $"Spend {iap.virtualPrice[0].amount} <sprite=\"grid\" index=0> ?",
            null,
            menus,
            actions);
    }

    public void StartTraining() {
        if (HasFinishedTraining() == false) {
            return;
        }

        // Relies on Trainee having been set earlier, as AttemptTraining does. The attribute value
        // is added as seconds.
        var time = Trainee.actorClass.GetAttribute("att_train_drtn");
        var name = (Trainee == tristan) ? LaLunaPlayerPrefKeys.TristanCharacter : LaLunaPlayerPrefKeys.MaliaCharacter;

        WriteCharacterStamp(name);
        // StartITrain takes the difference between these two stamps as the total span, so a value
        // of 3600 gives one hour.
        WriteTimeStamp(timerKey, UnbiasedTime.Instance.Now().AddSeconds(time.Value));
        WriteTimeStamp(timerStartKey, UnbiasedTime.Instance.Now());

        training = StartCoroutine(ITrain());
    }

    public void ContinueTraining() {
        // check if there is anything on the timer
        if (HasFinishedTraining()) {

            // check if anything is still in the buffer
            if (GetCurrentTrainee(ReadCharacterStamp()) != null) {
                // The timer has ended but a name is still stored, so the level-up is applied now.
                // A cleared name means nothing is pending.
                trainingHandler.SetTrainee(ReadCharacterStamp());
                FinishITrain();
            }
        }
        else {
            // The end stamp is still in the future, so the countdown resumes from the stored
            // stamps.
            training = StartCoroutine(ITrain());
        }
    }

    public void AttemptSkipTrainingTristan() {
        AttemptSkipTraining(tristan);
    }

    public void AttemptSkipTrainingMalia() {
        AttemptSkipTraining(malia);
    }

    private void AttemptSkipTraining(Actor actor) {
        // Skipping only applies while a training is running.
        if (HasFinishedTraining()) {
            return;
        }
        
        var isTristan = (actor == tristan);
        var name = (!isTristan) ? "Malia" : "Tristan";
        Trainee = (isTristan) ? tristan : malia;

        var menus = new string[] { "Okay" };
        var actions = new UnityAction[1];

        PlayerPrefs.SetString("SHOP_TRAINING", "training_skip");
        var iap = SIS.IAPManager.GetIAPObject("training_skip");
        
        // The price in the second currency is the remaining hours rounded up, so 2 h 10 min costs
        // 3. It is written into the IAP object's price before the dialog shows it.
        var remainingTime = Mathf.CeilToInt((float)TimeUtility.RemainingTime().TotalHours);

        iap.virtualPrice[1].amount = remainingTime;

        DoozyUI.UIManager.ShowNotification(
            "Confirmation_TrainingSkip",
            -1,
            false,
            $"Skip training?",
            $"Spend {iap.virtualPrice[1].amount} <sprite=\"grid\" index=1> ?",
            null,
            menus,
            actions);
    }

    public void SkipTraining() {
        // update timestamp on skip
        WriteTimeStamp(timerKey, UnbiasedTime.Instance.Now().AddSeconds(-1));
        StopCoroutine(training);
        // The end stamp now lies in the past, which FinishITrain needs for its Trainee assignment
        // to pass the setter's check.
        FinishITrain();
        trainingHandler.ShowSkipButton(false);
    }
    #endregion public methods

    private bool HasFinishedTraining() {
        // A missing end stamp reads as one day ago, so with nothing stored this returns true. The
        // comparison is strict.
        return UnbiasedTime.Instance.Now() > ReadTimestamp(timerKey);
    }

    private IEnumerator ITrain() {
        var totalTrainingTime = StartITrain();

        // Polls once per real-time second, so a changed timeScale does not slow the countdown.
        while (HasFinishedTraining() == false) {
            var remainingTime = ReadTimestamp(timerKey) - UnbiasedTime.Instance.Now();

            trainingHandler.UpdateTraining(remainingTime, TrainingPercentage(totalTrainingTime, remainingTime));
            yield return new WaitForSecondsRealtime(1);
        }

        Debug.LogFormat("finished training coroutine");
        FinishITrain();
    }

    private TimeSpan StartITrain() {
        trainingHandler.SetTrainee(ReadCharacterStamp());
        trainingHandler.ShowSkipButton(true);
        trainingHandler.RefreshCostText(true);
        // Total span of this training, used as the divisor in TrainingPercentage.
        return ReadTimestamp(timerKey) - ReadTimestamp(timerStartKey);
    }

    private void FinishITrain() {
        // The setter only assigns once the timer has ended, which holds on each of the three paths
        // that call this method.
        Trainee = GetCurrentTrainee(ReadCharacterStamp());
        Debug.LogFormat("attempted finish training");
        if (trainee == null) {
            return;
        }

        Trainee.actorClass.currLevel += 1;
        onFinishTraining.Invoke();

        trainingHandler.ShowSkipButton(false);
        trainingHandler.FinishTraining();

        // Clearing the name makes GetCurrentTrainee return null afterwards, so a later
        // ContinueTraining or FinishITrain does not raise the level again.
        WriteCharacterStamp(string.Empty);

        Save();
        print("training finished!");
    }

    private float TrainingPercentage(TimeSpan totalTrainingTime, TimeSpan remainingTime) {
        // Ratio of remaining time to total time, so it starts at 1 and falls toward 0. With 15 of
        // 60 minutes left it is 0.25.
        var progress = Convert.ToSingle(remainingTime.TotalSeconds / totalTrainingTime.TotalSeconds);

        return progress;
    }

    #region accessors
    /// <summary>
    /// Assignments are ignored while a training is running, so the trainee cannot change
    /// mid-training.
    /// </summary>
    public Actor Trainee {
        set {
            if (HasFinishedTraining() == false) {
                return;
            }
            trainee = value;
        }
        get {
            return trainee;
        }
    }

    public Actor Malia {
        get {
            return malia;
        }
        private set {
            malia = value;
        }
    }

    public Actor Tristan {
        get {
            return tristan;
        }
        private set {
            tristan = value;
        }
    }
    #endregion accessors

    private void Save() {
        GameGlobal.SaveGameSession();
    }
    // read / write time stamp
    private DateTime ReadTimestamp(string key) {
        // Timestamps are stored as DateTime.ToBinary values in string form; the "0" default marks
        // a missing stamp.
        var value = Convert.ToInt64(PlayerPrefs.GetString(key, "0"));

        if (value == 0) {
            // A missing stamp is treated as already expired.
            return UnbiasedTime.Instance.Now().AddDays(-1);
        }

        return DateTime.FromBinary(value);
    }

    private void WriteTimeStamp() {
        WriteTimeStamp(timerKey);
    }

    private void WriteTimeStamp(string key) {
        WriteTimeStamp(key, UnbiasedTime.Instance.Now());
    }

    private void WriteTimeStamp(string key, DateTime timeStamp) {
        PlayerPrefs.SetString(key, timeStamp.ToBinary().ToString());
    }

    // read / write character stamp
    private string ReadCharacterStamp() {
        return PlayerPrefs.GetString(characterKey, string.Empty);
    }

    private void WriteCharacterStamp(string characterStamp) {
        PlayerPrefs.SetString(characterKey, characterStamp);
    }

    /// <summary>
    /// Maps the stored name back to an actor. An empty or unknown name gives null, which means no
    /// training is pending.
    /// </summary>
    private Actor GetCurrentTrainee(string traineeName) {
        if (traineeName == LaLunaPlayerPrefKeys.TristanCharacter) {
            return tristan;
        }

        if (traineeName == LaLunaPlayerPrefKeys.MaliaCharacter) {
            return malia;
        }
        return null;
    }

#region debug functions
    public void PrintSavedTime() {
        Debug.LogFormat("saved time {0}", ReadTimestamp(timerKey));
    }

    public void PrintCurrentTime() {
        Debug.LogFormat("current time {0}", UnbiasedTime.Instance.Now());
    }
    #endregion debug functions
}
