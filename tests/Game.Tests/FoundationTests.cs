using UnityEngine;
using UnityEngine.Events;
using Xunit;

namespace Game.Tests
{
    public class FoundationTests : Scene
    {
        [Fact]
        public void TimerTickEventTicksAfterTheDelayUntilItsLimit()
        {
            var ticks = 0;
            var onTick = new UnityEvent();
            onTick.AddListener(() => ticks++);
            Make<TimerTickEvent>("Timer", ("onTimerTick", onTick), ("playOnAwake", true),
                ("initialDelay", 1f), ("repeatDelay", 0.5f), ("tickLimit", 3));

            EngineHost.Seconds(0.9f, 0.1f);
            Assert.Equal(0, ticks);
            EngineHost.Seconds(0.2f, 0.1f);
            Assert.Equal(1, ticks);
            EngineHost.Seconds(5f, 0.1f);
            Assert.Equal(3, ticks);
        }
    }
}
