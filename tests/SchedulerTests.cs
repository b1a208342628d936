using System;
using System.Collections.Generic;
using peldador.Utils;
using UnityEngine;
using Xunit;

/// <summary>
/// GameTimeScheduler, NextFrameScheduler and RandomTimeActionMaker, driven by engine frames.
/// </summary>
public class SchedulerTests : EngineTest
{
    /// <summary>
    /// An interval drops its overshoot, a call count ends the schedule, fixed schedules tick by fixedDeltaTime.
    /// </summary>
    [Fact]
    public void IntervalCallCountAndFixedUpdate()
    {
        GameTimeScheduler.Create();
        int repeating = 0, limited = 0, fixedCalls = 0;
        Action repeat = () => repeating++;
        GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, repeat, 1f);
        GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, () => limited++, 2, 0.5f);

        List<int> counts = new List<int>();
        for (int i = 0; i < 5; i++)
        {
            Step(1, 0.6f);
            counts.Add(repeating);
        }

        // Fires at 1.2 and 2.4; a kept overshoot would fire again at 3.0.
        Assert.Equal(new[] { 0, 1, 1, 2, 2 }, counts);
        Assert.Equal(2, limited);
        GameTimeScheduler.RemoveAll(repeat);

        GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.FixedUpdate, () => fixedCalls++, 0.05f);
        // 0.07 s runs three fixed updates of 0.02: one call, where ticking by deltaTime gives three.
        Step(1, 0.07f);
        Assert.Equal(1, fixedCalls);
    }

    /// <summary>
    /// Pausing one stops its clock, Reset restarts it, RemoveAll works from its own callback and IsPaused stops all.
    /// </summary>
    [Fact]
    public void PauseResetRemoveAndPauseAll()
    {
        GameTimeScheduler.Create();
        int calls = 0, selfRemoving = 0, after = 0;
        Action action = () => calls++;
        Action remover = null;
        remover = () =>
        {
            selfRemoving++;
            GameTimeScheduler.RemoveAll(remover);
        };
        Action follower = () => after++;
        GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, action, 1f);
        GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, remover, 0f);
        GameTimeScheduler.Schedule(GameTimeScheduler.ScheduleType.Normal, follower, 0f);

        Step(1, 0.5f);
        GameTimeScheduler.SetPause(action, true);
        Step(1, 0.5f);
        Assert.Equal(0, calls);
        GameTimeScheduler.SetPause(action, false);
        Step(1, 0.5f);
        Assert.Equal(1, calls);

        Step(1, 0.5f);
        GameTimeScheduler.Reset(action);
        Step(1, 0.5f);
        Assert.Equal(1, calls);
        Step(1, 0.5f);
        Assert.Equal(2, calls);

        Assert.Equal(1, selfRemoving);
        // The entry after the removed one still runs every frame.
        Assert.Equal(6, after);

        GameTimeScheduler.IsPaused = true;
        Step(3, 0.5f);
        Assert.Equal(2, calls);
        Assert.Equal(6, after);
        GameTimeScheduler.IsPaused = false;
        Step(2, 0.5f);
        Assert.Equal(3, calls);
        GameTimeScheduler.RemoveAll(action);
        GameTimeScheduler.RemoveAll(follower);
    }

    /// <summary>
    /// A next-frame callback runs on the following frame, and one it schedules runs on the frame after.
    /// </summary>
    [Fact]
    public void NextFrameRunsOnTheFollowingFrame()
    {
        NextFrameScheduler.Create();
        List<string> runs = new List<string>();
        Step(1);
        NextFrameScheduler.Schedule(() =>
        {
            runs.Add("first@" + Time.frameCount);
            NextFrameScheduler.Schedule(() => runs.Add("second@" + Time.frameCount));
        });

        Step(3);

        Assert.Equal(new[] { "first@2", "second@3" }, runs);
    }

    /// <summary>
    /// RandomTimeActionMaker runs its action once, within its maximum delay.
    /// </summary>
    [Fact]
    public void RandomTimeActionRunsOnceWithinMaximumDelay()
    {
        GameTimeScheduler.Create();
        int calls = 0;
        RandomTimeActionMaker maker = new GameObject("maker").AddComponent<RandomTimeActionMaker>();
        Set(maker, "_maximumDelayTime", 0.5f);
        maker.DoActionDelegate = () => calls++;

        Step(6, 0.1f);
        Assert.Equal(1, calls);
        Step(10, 0.1f);
        Assert.Equal(1, calls);
    }
}
