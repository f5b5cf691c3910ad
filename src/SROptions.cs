/*
 * Holds debug actions and adjustable values, sorted by Category attributes into Map, Subscription,
 * RateUs, Leaderboard and Shop groups, with one shared instance exposed through Current. Value
 * properties only store numbers or text in fields, and the matching actions read them. So a value
 * is set first and its action run after, such as Stars before CompleteCurrentLevel or Gems before
 * AddGems. The actions write directly to MadLevelProfile, DBManager, PlayerPrefs, or the
 * subscription and Google Play services.
 */
using System;
using ComponentModel = System.ComponentModel;
using UnityEngine;
using SIS;
using Subscription;
using Subscription.Internal;
using MadLevelManager;
using GarleLin;

public class SROptions
{
    /// <summary>
    /// Sets how many of the three star flags get set to true. Any value of 3 or more sets all
    /// three, and 0 or less sets none.
    /// </summary>
    private int stars;
    /// <summary>
    /// Starts empty and is passed unchanged to ClaimPromoCode.
    /// </summary>
    private string promoCode = string.Empty;
    /// <summary>
    /// The value that SubmitScore sends to the leaderboard.
    /// </summary>
    private int score = 50;
    /// <summary>
    /// The amount that AddGems adds and SubtractGems removes.
    /// </summary>
    private int gems = 1;
    /// <summary>
    /// The amount that AddCoins adds and SubtractCoins removes.
    /// </summary>
    private int coins = 100;

    #region Subscription
    [ComponentModel.Category("Map")]
    public void UnlockAllLevels()
    {
        // Clears the locked flag on every level name that MadLevel knows, leaving completion and
        // stars unchanged.
        string[] levels = MadLevel.GetAllLevelNames();
        foreach (var level in levels)
        {
            MadLevelProfile.SetLocked(level, false);
        } 
    }

	[ComponentModel.Category("Map")]
    public void CompleteCurrentLevel()
    {
			MadLevelConfiguration.Level levelToComplete = null;

        // Targets the last unlocked level, or the first level when nothing is unlocked yet.
        levelToComplete = MadTools.GetLastUnlockedLevel();
				Debug.Log("LastUnlocked: " + (levelToComplete != null ? levelToComplete.name : "null"));
        if (levelToComplete == null)
        {
            levelToComplete = MadTools.GetFirstLevel();
        }
        MadLevelProfile.SetCompleted(levelToComplete.name, true);		// complete level

	        // Writes star_1 to star_3 in order. With stars = 2, star_1 and star_2 become true and
	        // star_3 false.
	        for (int i = 0; i < 3; i++)										// give stars
		        MadLevelProfile.SetLevelBoolean(levelToComplete.name, "star_" + (i+1), i < stars);
		
        // The profile writes above all happen before the scene load starts.
        MadLevel.LoadLevelByNameAsync("MainMenu");	// go back to main menu
    }

	[ComponentModel.Category("Map")]
    public void CompleteAllLevels()
    {
        string[] levels = MadLevel.GetAllLevelNames();
        foreach (var level in levels)
        {
            // Marks every level completed, leaving locks and star flags as they were.
            MadLevelProfile.SetCompleted(level, true);
        }
    }

	[ComponentModel.Category("Map")]
    public int Stars
    {
		get { return stars; }
		set { this.stars = value; }
    }

	[ComponentModel.Category("Map")]
    public void SetStarsAllLevels()
    {
        string[] levels = MadLevel.GetAllLevelNames();
        foreach (var level in levels)
        {
            for (var i = 0; i < 3; i++)
            {
                // Applies the same star rule as CompleteCurrentLevel to every level, without
                // changing completion.
                MadLevelProfile.SetLevelBoolean(level, "star_" + (i + 1), i < stars);
            }
        }
    }

	[ComponentModel.Category("Subscription")]
    public void ClearServerData()
    {
        // Both callbacks are empty, so the outcome is not reported anywhere.
        SubscriptionClientAPI.ClearData(OnClearDataSuccess, OnClearDataFailed);
    }

    void OnClearDataSuccess(Subscription.ClientModels.ClearDataResult result)
    {
    }

    void OnClearDataFailed(SubscriptionError error)
    {
    }

    /// <summary>
    /// 클라이언트에 저장되어 있는 모든 데이터를 삭제합니다.
    /// </summary>
	[ComponentModel.Category("Subscription")]
    public void ClearPlayerPrefs()
    {
        // Deletes every PlayerPrefs key and then quits. Application.Quit has no effect in the
        // editor, so there only the deletion happens.
        PlayerPrefs.DeleteAll();
        Application.Quit();
    }

	[ComponentModel.Category("Subscription")]
    public string PromoCode
    {
        get { return promoCode; }
        set { this.promoCode = value; }
    }

	[ComponentModel.Category("Subscription")]
    public void ClearActivePromo()
    {
        // Sends the current promoCode, and the outcome is only written to the log.
        SubscriptionClientAPI.ClaimPromoCode(promoCode, OnPromoClearedSuccess, OnPromoClearedFailed, "r");
    }
    #endregion


    #region RateUs

		[ComponentModel.Category("RateUs")]
    public void TriggerRateUsEvent()
    {
		UniRate.Instance.LogEvent(true);
    }

    #endregion

    

    #region Subscription

    /// <summary>
    /// 구독을 시작합니다.
    /// </summary>
	[ComponentModel.Category("Subscription")]
    public void Subscribe()
    {
        // Nothing is sent or logged unless the profile is registered.
        if (SubscriptionProfileManager.instance.profile.IsRegistered)
        {
            SubscriptionClientAPI.Subscribe(OnSubscribeSuccess, OnSubscribeFailed);
        }    
    }

    void OnPromoClearedSuccess(Subscription.ClientModels.ClaimPromoCodeResult result)
    {
        Debug.Log("Promo Cleared Success");
    }

    void OnPromoClearedFailed(SubscriptionError error)
    {
        Debug.Log("Promo Cleared Failed");
    }

    void OnSubscribeSuccess(Subscription.ClientModels.SubscribeResult result)
    {
        Debug.Log("Subscribe Success");
    }

    void OnSubscribeFailed(SubscriptionError error)
    {
        Debug.Log("Subscribe Failed");
    }

    void OnUnsubscribeSuccess(Subscription.ClientModels.UnsubscribeResult result)
    {
        Debug.Log("Un-Subscribe Success");
    }

    void OnUnsubscribeFailed(SubscriptionError error)
    {
        Debug.Log("Un-Subscribe Failed");
    }

    /// <summary>
    /// 구독을 종료합니다.
    /// </summary>
	[ComponentModel.Category("Subscription")]
    public void Unsubscribe()
    {
        if (SubscriptionProfileManager.instance.profile.IsRegistered)
        {
            // Like Subscribe, this does nothing for a profile that is not registered.
            SubscriptionClientAPI.Unsubscribe(OnUnsubscribeSuccess, OnUnsubscribeFailed);
        }    
    }

    #endregion

    #region Leaderboard


	[ComponentModel.Category("Leaderboard")]
    public int Score
    {
        get
        {
            return score;
        }
        set
        {
            score = value;
        }
    }

    /// <summary>
    /// 리더보드에 점수를 기록합니다.
    /// </summary>
	[ComponentModel.Category("Leaderboard")]
    public void SubmitScore()
    {
        // The handler is attached before the submit so the result is caught, and OnScoreSubmited
        // detaches it again.
        GooglePlayManager.ActionScoreSubmited += OnScoreSubmited;
        GooglePlayManager.Instance.SubmitScoreById(SubscriptionSettings.Instance.LeaderboardId, score);
    }

    /// <summary>
    /// 리더보드 UI를 표시합니다.
    /// </summary>
	[ComponentModel.Category("Leaderboard")]
    public void ShowScoreUI()
    {
        // Opens the leaderboard that SubmitScore writes to, using the same id from
        // SubscriptionSettings.
        GooglePlayManager.Instance.ShowLeaderBoardById(SubscriptionSettings.Instance.LeaderboardId);
    }
    private void OnScoreSubmited(GP_LeaderboardResult result)
    {
        // Removing the handler first makes each attachment handle one result.
        GooglePlayManager.ActionScoreSubmited -= OnScoreSubmited;
        string leaderboardId = result.Leaderboard.Id;
        string msg = result.Message;

        Debug.Log("Score Submit Result for leaderboard " + leaderboardId + " :" + msg);
    }
    #endregion


	#region Shop

	[ComponentModel.Category("Shop")]
	public int Gems
	{
		get
		{
			return gems;
		}
		set
		{
			gems = value;
		}
	}

	[ComponentModel.Category("Shop")]
	public void AddGems()
	{
		// Reads the stored gem funds, adds Gems and writes the sum back; 10 stored plus the
		// default 1 gives 11.
		DBManager.SetFunds ("gems", DBManager.GetFunds ("gems") + Gems);
	}

	[ComponentModel.Category("Shop")]
	public void SubtractGems()
	{
		// Clamps at zero, so 0 stored minus 1 gives 0, not -1.
		DBManager.SetFunds ("gems", Mathf.Max(0, DBManager.GetFunds("gems") - Gems));
	}

	[ComponentModel.Category("Shop")]
	public int Coins
	{
		get
		{
			return coins;
		}
		set
		{
			coins = value;
		}
	}

	[ComponentModel.Category("Shop")]
	public void AddCoins()
	{
		// Adds Coins the same way as AddGems; 40 stored plus the default 100 gives 140.
		DBManager.SetFunds("coins", DBManager.GetFunds("coins") + Coins);
	}

	[ComponentModel.Category("Shop")]
	public void SubtractCoins()
	{
		// Clamps at zero like SubtractGems, so 30 stored minus 100 gives 0.
		DBManager.SetFunds("coins", Mathf.Max(0, DBManager.GetFunds("coins")- Coins));
	}

	[ComponentModel.Category("Shop")]
	public void ClearAll()
	{
		DBManager.ClearAll();
	}

	#endregion




    #region Tools
    
    public static SROptions Current
    {
        get { return _current; }
    }

    /// <summary>
    /// Created once when the type is first used and never replaced afterwards.
    /// </summary>
    private static readonly SROptions _current = new SROptions();

    /// <summary>
    /// Holds the range of a property. The constructor takes min before max, even though Max is
    /// declared first.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class NumberRangeAttribute : Attribute
    {
        public readonly double Max;
        public readonly double Min;

        public NumberRangeAttribute(double min, double max)
        {
            this.Min = min;
            this.Max = max;
        }
    }

    /// <summary>
    /// Holds a step size for a property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public sealed class IncrementAttribute : Attribute
    {
        public readonly double Increment;

        public IncrementAttribute(double increment)
        {
            this.Increment = increment;
        }
    }

    /// <summary>
    /// Holds an ordering number for a property or method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class SortAttribute : Attribute
    {
        public readonly int SortPriority;

        public SortAttribute(int priority)
        {
            SortPriority = priority;
        }
    }

    /// <summary>
    /// Holds a name to show for a property or method.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property | AttributeTargets.Method)]
    public sealed class DisplayNameAttribute : Attribute
    {
        public readonly string Name;

        public DisplayNameAttribute(string name)
        {
            this.Name = name;
        }
    }

    public event SROptionsPropertyChanged PropertyChanged;
    public void OnPropertyChanged(string propertyName)
    {
        // With no subscribers this does nothing. Otherwise each handler receives this instance and
        // the property name.
        if (PropertyChanged != null)
        {
            PropertyChanged(this, propertyName);
        }
    }

    #endregion
}
