using System;
using System.IO;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        PlayerPrefs.DeleteAll();
        Program.BuildScene();
        Console.SetOut(output);
    }

    static MyGameController Game => MyGameController.instance;
    static T Get<T>(string name) => Program.Find(name).GetComponent<T>();

    static void Play(params string[] words)
    {
        foreach (var word in words)
            Program.Play(word);
    }

    [Fact]
    public void StarCountsOnlyForThePlayer()
    {
        Play("enemy");
        Assert.Equal(0, myGameplayManger.instance.playerStar);
        Play("star");
        Assert.Equal(1, myGameplayManger.instance.playerStar);
        Assert.Equal(250, GameManager.Instance.Points);
    }

    [Fact]
    public void VibrateFlipsAndStartShowsTheSameIcon()
    {
        var icon = Get<Image>("VibrateFrame");
        Assert.Equal("vibrate-off", icon.sprite.name);
        Play("vibrateBtn");
        Assert.Equal((1, 1, "vibrate-on"), (PlayerPrefs.GetInt("isVibrate"), PlayerPrefs.GetInt("VibrateOn"), icon.sprite.name));
        Program.Find("LevelMenu").SendMessage("Start");
        Assert.Equal("vibrate-on", icon.sprite.name);
        Play("vibrateBtn");
        Assert.Equal((0, 0, "vibrate-off"), (PlayerPrefs.GetInt("isVibrate"), PlayerPrefs.GetInt("VibrateOn"), icon.sprite.name));
    }

    [Fact]
    public void MusicButtons()
    {
        var music = Get<AudioSource>("Music");
        var icon = Get<Image>("MusicButton");
        music.time = 7;
        Play("MusicButton");
        Assert.Equal((false, false, "music-off"), (music.isPlaying, Game.isMusicOn, icon.sprite.name));
        Play("MusicButton");
        Assert.Equal((true, true, 7f, "music-on"), (music.isPlaying, Game.isMusicOn, music.time, icon.sprite.name));
        music.time = 9;
        Play("musicStop");
        Assert.Equal((false, 9f), (music.isPlaying, Game.musicTime));
        Play("musicPlay");
        Assert.Equal((true, 9f), (music.isPlaying, music.time));
        Play("BGMusicButton", "musicPlay");
        Assert.False(music.isPlaying);
        Program.BuildScene();
        Assert.False(Game.isMusicOn || Get<AudioSource>("Music").isPlaying);
        Play("BGMusicButton");
        Assert.True(Get<AudioSource>("Music").isPlaying && Game.isMusicOn);
    }
}
