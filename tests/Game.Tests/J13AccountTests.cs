/*
 * Runs account and subscription gates as PlayMaker actions against the test subscription server
 * and profile. Run clears the sent events, enters one action and advances one frame for the
 * server's reply. It then returns the last event, so each assertion reads the event chosen by that
 * one action. The first test walks registration, code check, telco, status, daily reward, billing
 * and promo codes in sequence, and later steps depend on profile state set earlier. The other
 * tests check the free-level limit and the rule that enables a submit form's button.
 */
using GarleLin;
using HutongGames.PlayMaker;
using MadLevelManager;
using SIS;
using Subscription;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class J13AccountTests : Scene
    {
        /// <summary>
        /// The yes and no events are shared by every gate; the actions take them as their
        /// success/failure or true/false outcomes.
        /// </summary>
        static readonly FsmEvent Yes = FsmEvent.GetFsmEvent("yes"), No = FsmEvent.GetFsmEvent("no");

        // Enters the gate as the title FSM's state would, lets the server's reply arrive, gives the event sent.
        static FsmEvent Run(PlayMakerFSM fsm, FsmStateAction gate)
        {
            // Clearing first keeps events sent by an earlier gate out of this run's record.
            fsm.Fsm.SentEvents.Clear();
            fsm.Enter(gate);
            EngineHost.Frames(1);
            return fsm.Fsm.LastEvent;
        }

        [Fact]
        public void RegisterVerifyAndStatusCheckLeaveThePlayerUnsubscribed()
        {
            var fsm = Make<PlayMakerFSM>("TitleFlow");
            var server = SubscriptionServer.Current;
            var profile = SubscriptionProfileManager.instance;
            const string number = "09170000013";

            Assert.Equal(Yes, Run(fsm, new OpenRegisterGate { isSuccess = Yes, isFailed = No, mobileNumber = number }));
            // Registration only caches the number; the profile's own MobileNumber is filled after
            // verification.
            Assert.Equal(number, profile.CachedMobileNumber);

            var error = new FsmString();
            // Appending "1" to the server's code makes it wrong, so verification fails, the
            // server's message lands in error, and the profile is not marked fresh.
            Assert.Equal(No, Run(fsm, new OpenVerifyGate { isSuccess = Yes, isFailed = No, mobileNumber = number, verificationCode = server.VerificationCode + "1", errorMessage = error }));
            Assert.Equal("Invalid verification code", error.Value);
            Assert.False(profile.IsFreshRegistered);

            Assert.Equal(Yes, Run(fsm, new OpenVerifyGate { isSuccess = Yes, isFailed = No, mobileNumber = number, verificationCode = server.VerificationCode }));
            Assert.True(profile.IsFreshRegistered);
            Assert.Equal(number, profile.profile.MobileNumber);

            // With the server reporting smart, IsTelco sends its own smart event, distinct from
            // the yes used for globe and sun, so the assertion can tell the branch apart.
            server.Telco = "smart";
            Assert.Equal(Yes, Run(fsm, new OpenTelcoCheckGate { isSuccess = Yes, isFailed = No }));
            var smart = FsmEvent.GetFsmEvent("smart");
            Assert.Equal(smart, Run(fsm, new IsTelco { isSmartEvent = smart, isGlobeEvent = Yes, isSunEvent = Yes, isOthers = No }));

            // The server offers a daily reward of 5 before the status check reads it.
            server.DailyReward = 5;
            // The status check holds its state until the server's reply has sent its event.
            var check = new OpenSubCheckGate { isSuccessEvent = Yes, isFailedEvent = No };
            fsm.Enter(check);
            // Right after Enter the action is not finished; it finishes one frame later, once yes
            // has been sent.
            Assert.False(check.Finished);
            EngineHost.Frames(1);
            Assert.Equal((Yes, true), (fsm.Fsm.LastEvent, check.Finished));
            // The player is registered but not subscribed after the status check.
            Assert.True(profile.profile.IsRegistered);
            Assert.Equal(No, Run(fsm, new IsSubscribed { isTrueEvent = Yes, isFalseEvent = No }));

            // The daily reward goes to the gems once.
            Assert.Equal(Yes, Run(fsm, new HasDailyReward { isTrueEvent = Yes, isFalseEvent = No }));
            Run(fsm, new ClaimDailyReward());
            // Claiming twice still leaves 5 gems, not 10.
            Run(fsm, new ClaimDailyReward());
            Assert.Equal(5, DBManager.GetFunds("gems"));

            // Billing answers unpaid; no promo code passes that the server did not issue.
            Assert.Equal(No, Run(fsm, new OpenSubscribeGate { isSuccess = Yes, isFailed = No, errorMessage = error }));
            // The billing failure fills error with the server's text.
            Assert.Equal("Insufficient load", error.Value);
            Assert.Equal(No, Run(fsm, new OpenPromoCodeGate { isSuccess = Yes, isFailed = No, promoCode = "" }));
            // An empty code and a code the server never issued both send no.
            Assert.Equal(No, Run(fsm, new OpenPromoCodeGate { isSuccess = Yes, isFailed = No, promoCode = "FREE13" }));
            Assert.Equal(Yes, Run(fsm, new OpenSubCheckGate { isSuccessEvent = Yes, isFailedEvent = No }));
            Assert.Equal(No, Run(fsm, new IsSubscribed { isTrueEvent = Yes, isFalseEvent = No }));
            // The recheck succeeds but reports no subscription, and IsInsufficientLoad answers yes
            // after the failed billing above.
            Assert.Equal(Yes, Run(fsm, new IsInsufficientLoad { isTrueEvent = Yes, isFalseEvent = No }));
        }

        [Fact]
        public void OnlyLevelsUpToTheFreeLimitPassWithoutASubscription()
        {
            var fsm = Make<PlayMakerFSM>("LevelSelect");
            // With a limit of 3, Level 3 passes and Level 4 does not, so the limit includes its
            // own level number.
            Assert.Equal(3, SubscriptionSettings.Instance.FreeLevelLimit);
            MadLevelProfile.recentLevelSelected = "Level 3";
            Assert.Equal(Yes, Run(fsm, new IsFreeLevel { isTrueEvent = Yes, isFalseEvent = No }));
            MadLevelProfile.recentLevelSelected = "Level 4";
            Assert.Equal(No, Run(fsm, new IsFreeLevel { isTrueEvent = Yes, isFalseEvent = No }));
        }

        [Fact]
        public void SubmitNeedsTheExactLengthAndTheTermsAccepted()
        {
            var button = Make<Button>("Submit");
            // characterRequirement 11 matches "09170000013" exactly; the 12-character input below
            // turns the button off again, so the length must match and not just reach 11.
            var form = Make<FormSubmitButton>("Form", ("evaluateAtStart", true), ("needTermsAndCondition", true),
                ("button", button), ("characterRequirement", 11));
            // evaluateAtStart with an empty input leaves the button disabled after the first
            // frame.
            EngineHost.Frames(1);
            Assert.False(button.interactable);

            form.OnInputFieldValueChanged("09170000013");
            Assert.False(button.interactable);
            // The button turns on only once both the length and the terms toggle hold; unticking
            // the toggle turns it off again.
            form.OnToggleValueChanged(true);
            Assert.True(button.interactable);
            form.OnInputFieldValueChanged("091700000131");
            Assert.False(button.interactable);
            form.OnInputFieldValueChanged("09170000013");
            form.OnToggleValueChanged(false);
            Assert.False(button.interactable);
        }
    }
}
