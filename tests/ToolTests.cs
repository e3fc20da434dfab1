/*
 * Checks two helpers outside play: CallAdEvent runs its callback before it returns and throws
 * Exception for AndroidToolEnum.None, and IsSameOrSubclassOf accepts a type itself or a subclass
 * of it, but not a base.
 */
using System;
using DG.Tweening;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ToolTests
{
    [Fact]
    public void adCallbackRunsAtOnceAndAMissingOneThrows()
    {
        // EngineHost.reset is called directly because this test does not call Game.start.
        EngineHost.reset();
        int calls = 0;
        AndroidTool.single.CallAdEvent(AndroidToolEnum.LockLevel, () => calls++);
        Assert.Equal(1, calls);
        Assert.Throws<Exception>(() => AndroidTool.single.CallAdEvent(AndroidToolEnum.None, null));
    }

    [Fact]
    public void sameOrSubclass()
    {
        Assert.True(typeof(GameManager).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.True(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(MonoBehaviour)));
        Assert.False(typeof(MonoBehaviour).IsSameOrSubclassOf(typeof(GameManager)));
    }
}
