/*
 * Checks the Timer component. Its elapsed time leaves out paused time, Toggle is true once per set
 * duration, and Increment or Decrement past its limits stops it. Each fact takes the fireTimer
 * object from a fresh level 2 scene and advances time with Engine.Run or Engine.Frame.
 */
using UnityEngine;
using Xunit;

/// <summary>The guards' fire rests on Timer: the scene's "fireTimer" object.</summary>
public class TimerTests
{
    static Timer FireTimer()
    {
        // The Session itself is not kept: building it resets the static engine and loads the scene
        // that fireTimer is found in.
        new Session("GamePlay", 2);
        return Session.Find("fireTimer").GetComponent<Timer>();
    }

    [Fact]
    public void ElapsedTimeLeavesOutPausedTime()
    {
        Timer timer = FireTimer();
        timer.StartTimer();
        Engine.Run(1);
        Assert.Equal(1f, timer.GetElapsedSeconds(), 2);
        timer.pause();
        Engine.Run(2);
        // The 2 s spent paused are left out, and 1 + 1.5 later gives 2.5.
        Assert.Equal(1, timer.GetElapsedTime());
        timer.resume();
        Engine.Run(1.5f);
        Assert.Equal(2.5f, timer.GetElapsedSeconds(), 2);
    }

    [Fact]
    public void ToggleIsTrueOncePerDelay()
    {
        Timer timer = FireTimer();
        timer.SetTimeDuration(1);
        // Toggle is false before StartTimer. Over 3 s plus two frames it is true exactly three
        // times.
        Assert.False(timer.Toggle());
        timer.StartTimer();
        int trues = 0;
        for (int frame = 0; frame < 3 * Engine.FramesPerSecond + 2; frame++)
        {
            Engine.Frame();
            if (timer.Toggle()) trues++;
        }
        Assert.Equal(3, trues);
        Assert.Equal(3, timer.GetToggleCount());
    }

    [Fact]
    public void IncrementAndDecrementPastTheEndsReset()
    {
        Timer timer = FireTimer();
        // Runs 1 s before StartTimer so that time is not counted. After 2 s, Decrement(0.5) leaves
        // 2.5 elapsed, and a step of 10 either way stops the timer.
        Engine.Run(1);
        timer.StartTimer();
        Engine.Run(2);
        timer.Decrement(0.5f);
        Assert.Equal(2.5f, timer.GetElapsedSeconds(), 2);
        timer.Increment(10);
        Assert.False(timer.isStarted);
        timer.StartTimer();
        timer.Decrement(10);
        Assert.False(timer.isStarted);
    }
}
