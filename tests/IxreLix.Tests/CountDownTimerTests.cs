/*
 * Checks a trial time limit's countdown: the label holds at the limit until the timer starts,
 * ticks down with each engine frame, and at zero shows the failed icon and takes the give-up
 * color.
 */
using UnityEngine;
using Xunit;

namespace IxreLix.Tests
{
    public class CountDownTimerTests
    {
        [Fact]
        public void ATrialTimeLimitShowsItsSecondsAndCountsDownFrameByFrameToTheFailedState()
        {
            GameRun.Bare();
            TrialStageObjectiveListUI list = GameRun.Build<TrialStageObjectiveListUI>("Objectives");
            CountDownTimer timer = new GameObject("Timer").AddComponent<CountDownTimer>();

            list.AddTimeLimit(timer, 2f);
            CountDownTimerUI ui = list.GetComponentInChildren<CountDownTimerUI>();
            UILabel label = ui.GetComponentInChildren<UILabel>();
            // The true argument includes inactive sprites, which is needed because the failed icon
            // starts hidden.
            UISprite failedIcon = ui.GetComponentsInChildren<UISprite>(true)[0];

            Engine.Frame();
            Assert.Equal("2.00", label.text);
            Assert.False(failedIcon.gameObject.activeSelf);

            timer.StartTimer();
            Engine.Frame();
            Assert.Equal("1.97", label.text);

            // The expected labels fit frames of 1/30 s. After 59 frames, 2 − 59/30 ≈ 0.033 shows
            // as 0.03, and two more frames pass zero, which shows as 0.00.
            Engine.RunFrames(58);
            Assert.Equal("0.03", label.text);
            Assert.False(failedIcon.gameObject.activeSelf);

            Engine.RunFrames(2);
            Assert.Equal("0.00", label.text);
            Assert.True(failedIcon.gameObject.activeSelf);
            Assert.Equal(TrialStageObjectiveUI.GiveupColor, label.color);
        }
    }
}
