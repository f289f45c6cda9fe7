using System;
using System.IO;
using MoreMountains.CorgiEngine;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StarTests
{
    readonly StringWriter output = new StringWriter();

    public StarTests()
    {
        PlayerPrefs.DeleteAll();
        Program.BuildScene();
        Console.SetOut(output);
    }

    [Fact]
    public void StarCountsOnlyForThePlayer()
    {
        Program.Play("enemy");
        Assert.Equal(0, myGameplayManger.instance.playerStar);
        Assert.True(Program.Find("Star1").activeSelf);
        Program.Play("star");
        Assert.Equal(1, myGameplayManger.instance.playerStar);
        Assert.Equal(250, GameManager.Instance.Points);
    }
}
