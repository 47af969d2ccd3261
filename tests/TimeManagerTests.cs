/*
 * Drives a lone timeManager through Engine frames to check where its star rating falls and that
 * pause freezes its count.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class TimeManagerTests
{
    [Fact]
    public void StarsFallAtEachThresholdAndPauseHoldsTheTime()
    {
        Engine.Clear();
        // timeScale is reset because a level test can leave it at 0, which would make every
        // frame's deltaTime 0.
        Time.timeScale = 1;
        var timer = new GameObject("timemangerobj").AddComponent<timeManager>();
        timer.firstStarTime = 1;
        timer.SecondStarTime = 2;
        timer.ThirdStarTime = 3;
        int[] stars = new int[4];
        // Two 0.5 s frames per loop make whole seconds 1 to 4, each landing exactly on or past a
        // limit: 1 ≤ 1 gives 3 stars, then 2, 1 and 0.
        for (int second = 0; second < 4; second++)
        {
            Engine.RunFrame(0.5f);
            Engine.RunFrame(0.5f);
            stars[second] = timer.star;
        }
        Assert.Equal(new[] { 3, 2, 1, 0 }, stars);

        timer.pause = true;
        float held = timer.time;
        Engine.RunFrame(1);
        Assert.Equal(held, timer.time);
    }
}
