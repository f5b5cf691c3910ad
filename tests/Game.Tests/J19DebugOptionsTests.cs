/*
 * Checks that the debug options change shop funds and the level profile, and that subscribing is
 * refused until the profile is registered. Stars turns a level's star_1 to star_3 flags into a
 * three-character string, so "**-" means the first two stars are set. Funds go through DBManager
 * and level state through MadLevelProfile, and both are read back after each option.
 */
using MadLevelManager;
using SIS;
using Subscription;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class J19DebugOptionsTests : Scene
    {
        static string Stars(string level)
        {
            var s = "";
            for (int i = 1; i <= 3; i++) s += MadLevelProfile.GetLevelBoolean(level, "star_" + i) ? "*" : "-";
            return s;
        }

        [Fact]
        public void FundsAndLevelOptionsActOnTheShopAndTheLevelProfile()
        {
            var options = SROptions.Current;
            DBManager.SetFunds("coins", 10);
            // 10 + 50 gives 60; subtracting 100 from 60 leaves 0, not -40, so funds stop at zero.
            options.Coins = 50;
            options.AddCoins();
            Assert.Equal(60, DBManager.GetFunds("coins"));
            options.Coins = 100;
            options.SubtractCoins();
            Assert.Equal(0, DBManager.GetFunds("coins"));

            Assert.True(MadLevelProfile.IsLocked("Level 3"));
            options.UnlockAllLevels();
            Assert.False(MadLevelProfile.IsLocked("Level 3"));

            // The last unlocked level of the last world is completed with the chosen stars.
            options.Stars = 2;
            options.CompleteCurrentLevel();
            Assert.True(MadLevelProfile.IsCompleted("Level 6"));
            // Only Level 6 is completed, with two of three stars, and Level 5 is left incomplete.
            Assert.Equal("**-", Stars("Level 6"));
            Assert.False(MadLevelProfile.IsCompleted("Level 5"));

            options.CompleteAllLevels();
            // Stars reads only three flags, so with 5 chosen all three read as set.
            options.Stars = 5;
            options.SetStarsAllLevels();
            Assert.True(MadLevelProfile.IsCompleted("Level 2"));
            Assert.Equal("***", Stars("Level 2"));
        }

        [Fact]
        public void AFreshProfileCompletesTheFirstLevel()
        {
            var options = SROptions.Current;
            options.Stars = 1;
            // With nothing unlocked yet, Level 1 is the one completed, with one star.
            options.CompleteCurrentLevel();
            Assert.True(MadLevelProfile.IsCompleted("Level 1"));
            Assert.Equal("*--", Stars("Level 1"));
        }

        [Fact]
        public void SubscribeIsGatedByRegistrationAndStaysUnpaid()
        {
            var server = SubscriptionServer.Current;
            var profile = SubscriptionProfileManager.instance.profile;
            // The profile is not registered, so no request reaches the server.
            SROptions.Current.Subscribe();
            EngineHost.Frames(1);
            Assert.Empty(server.Requests);

            // Registered, as after a status check; the telco refuses the charge.
            server.RegisteredNumber = "09170000019";
            profile.IsRegistered = true;
            // Once registered, one Subscribe request is sent; the refused charge is logged as
            // "Subscribe Failed" and the profile stays unsubscribed.
            SROptions.Current.Subscribe();
            EngineHost.Frames(1);
            Assert.Equal(new[] { "Subscribe" }, server.Requests);
            Assert.Contains("Subscribe Failed", Debug.Lines);
            Assert.False(profile.IsSubscribed);
        }
    }
}
