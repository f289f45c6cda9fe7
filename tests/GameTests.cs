/*
 * Checks the game's scripts through Program. Each test starts from empty PlayerPrefs and a freshly
 * built scene, then plays words or sends messages. It asserts on component fields, saved values
 * and what was printed. Static instances, the PlayerPrefs file and Console are shared, so tests
 * must run one at a time.
 */
using System;
using System.IO;
using MoreMountains.Tools;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// Prefs are cleared before the build so MyGameController loads defaults. Console is redirected
    /// after the build so its output is not compared.
    /// </summary>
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
        // An enemy touch on Star1 leaves the count at 0 and Star1 still active, so the next star
        // word reaches Star1.
        Play("enemy");
        Assert.Equal(0, myGameplayManger.instance.playerStar);
        Play("star");
        Assert.Equal(1, myGameplayManger.instance.playerStar);
        // One star is worth 250 points.
        Assert.Equal(250, GameManager.Instance.Points);
        Assert.True(Program.Find("StarEffect1").activeSelf);
        // Both the star's collider and the star itself must be off.
        Assert.False(Get<Collider2D>("Star1").enabled || Program.Find("Star1").activeSelf);
        Assert.Equal("animation StarPickupAnim\nsound pick\n", output.ToString());
    }

    [Fact]
    public void FinishShowsTheWinPanelRecordsTheMedalAndLoadsTheNextLevel()
    {
        // Three stars give 750 points, shown five digits wide, and 3 of 10 stars.
        Play("star", "star", "star", "finish");
        Assert.False(Get<AudioSource>("Music").isPlaying);
        Assert.Equal(("00750", "3/10"), (Get<Text>("WinPointText").text, Get<Text>("WinStarText").text));
        Assert.True(Program.Find("levelWinPanel").activeSelf);
        Assert.False(Program.Find("Sphere (1)").activeSelf);
        // Three stars earn bronze on level 1 and open level 2.
        Assert.True(Game.isBronce[0] && Game.forestlevels[1]);
        Assert.Equal(2, Game.currentLevel);
        Assert.EndsWith("sound win3\nscene Level2\n", output.ToString());
    }

    [Fact]
    public void FinishBranches()
    {
        // Seven stars earn silver. The second finish must change nothing, so the level stays 2.
        Play("star", "star", "star", "star", "star", "star", "star", "finish", "finish");
        Assert.True(Game.isSilver[0]);
        Assert.Equal(2, Game.currentLevel);
        // The rebuilt scene loads level 2 from PlayerPrefs, so ten stars there give gold at index
        // 1.
        Program.BuildScene();
        for (int i = 0; i < 10; i++)
            Play("star");
        Play("finish");
        Assert.True(Game.isGold[1]);
        Program.BuildScene();
        // Clears LevelManager.Instance through its protected setter. The finish is still expected
        // to print a scene load.
        typeof(Singleton<LevelManager>).GetProperty("Instance").SetValue(null, null);
        output.GetStringBuilder().Clear();
        Play("finish");
        Assert.Equal(3, Game.currentLevel);
        Assert.EndsWith("scene Level2\n", output.ToString());
        Program.BuildScene();
        // Finishing level 10 still counts up, to 11.
        Game.currentLevel = 10;
        Play("finish");
        Assert.Equal(11, Game.currentLevel);
    }

    [Fact]
    public void ProgressIsSavedAndLoaded()
    {
        Assert.Equal((1, true, true, 1), (Game.currentLevel, Game.isMusicOn, Game.forestlevels[0], Array.FindAll(Game.forestlevels, open => open).Length));
        Play("finish", "BGMusicButton");
        // Prefs survive the rebuild while instance is reset. The new MyGameController reads back
        // level 2, music off, level 2 open and the bronze.
        Program.BuildScene();
        Assert.Equal((2, false), (Game.currentLevel, Game.isMusicOn));
        Assert.True(Game.forestlevels[1] && Game.isBronce[0]);
    }

    [Fact]
    public void LevelMenuShowsOpenedLevelsAndTheBestMedal()
    {
        // The flags are set on the live instance, then Start is sent again so the menu redraws
        // from them.
        Game.forestlevels[2] = Game.isGold[0] = Game.isSilver[0] = Game.isSilver[1] = Game.isBronce[1] = Game.isBronce[2] = true;
        Program.Find("LevelMenu").SendMessage("Start");
        // forestlevels[2] opens level 3, so Lock3 hides while Lock2 stays shown.
        Assert.Equal((true, false), (Program.Find("Lock2").activeSelf, Program.Find("Lock3").activeSelf));
        // The best medal is shown. Level 1 has gold and silver, level 2 silver and bronze, and
        // level 3 bronze only. Level 4 has none, so its medal stays hidden.
        Assert.Equal(("gold", "silver", "bronze"), (Get<SpriteRenderer>("Medal1").sprite.name, Get<SpriteRenderer>("Medal2").sprite.name, Get<SpriteRenderer>("Medal3").sprite.name));
        Assert.False(Program.Find("Medal4").activeSelf);
    }

    [Fact]
    public void PlayLoadsLevel1()
    {
        Play("loadLevel");
        Assert.Equal("scene Level1\n", output.ToString());
    }

    [Theory]
    [InlineData("PressedSettingBtn", "OptionBack", "OptionPanel", "cameraMoveANimUI", "OptioncameraMoveBack")]
    [InlineData("PressedCreditBtn", "CreditBack", "backCreditBtn", "cameraMoveForCredit", "cameraMoveForCreditBack")]
    [InlineData("PressedShopBtn", "ShopBack", "ShopPanel", "cameraMoveForShop", "cameraMoveForShopBack")]
    public void PanelsOpenAndGoBack(string press, string back, string panel, string animation, string backAnimation)
    {
        string[] menu = { "levelName", "LockedName", "AllButtonpanel" };
        Play(press);
        Assert.True(Program.Find(panel).activeSelf);
        Assert.DoesNotContain(menu, name => Program.Find(name).activeSelf);
        Play(back);
        Assert.False(Program.Find(panel).activeSelf);
        Assert.All(menu, name => Assert.True(Program.Find(name).activeSelf));
        Assert.Equal($"animation {animation}\nanimation {backAnimation}\n", output.ToString());
    }

    [Fact]
    public void MusicStartsFromMusicTime()
    {
        // Start should begin the music at musicTime, with the on icon.
        Game.musicTime = 5;
        Program.Find("Music").SendMessage("Start");
        Assert.Equal((true, 5f, "music-on"), (Get<AudioSource>("Music").isPlaying, Get<AudioSource>("Music").time, Get<Image>("MusicButton").sprite.name));
    }

    [Fact]
    public void MenuNavigationLoadsScenesAndOpensURLs()
    {
        // Expects two scene loads, then two store pages opened, each printed as one line.
        Play("goTolEvelmenu", "goToStartmenu", "RateTheGame", "MoreGame");
        Assert.Equal("scene LevelSelection\nscene StartScreen\nopen market://details?id=com.torraRen.RedBall6\nopen market://details?id=com.torraRen.RedBalll\n", output.ToString());
    }

    [Fact]
    public void VibrateFlipsAndStartShowsTheSameIcon()
    {
        var icon = Get<Image>("VibrateFrame");
        // With no saved isVibrate, the menu shows the off icon.
        Assert.Equal("vibrate-off", icon.sprite.name);
        Play("vibrateBtn");
        // Each press flips both isVibrate and VibrateOn and swaps the icon. A later Start shows
        // the saved state.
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
        // Turning music off and on again through MusicButton resumes at the position it had, 7.
        music.time = 7;
        Play("MusicButton");
        Assert.Equal((false, false, "music-off"), (music.isPlaying, Game.isMusicOn, icon.sprite.name));
        Play("MusicButton");
        Assert.Equal((true, true, 7f, "music-on"), (music.isPlaying, Game.isMusicOn, music.time, icon.sprite.name));
        music.time = 9;
        // musicStop copies the position into musicTime, and musicPlay resumes from it.
        Play("musicStop");
        Assert.Equal((false, 9f), (music.isPlaying, Game.musicTime));
        Play("musicPlay");
        Assert.Equal((true, 9f), (music.isPlaying, music.time));
        // With music turned off, musicPlay leaves it stopped.
        Play("BGMusicButton", "musicPlay");
        Assert.False(music.isPlaying);
        // The off setting was saved, so the rebuilt scene starts silent until BGMusicButton turns
        // it back on.
        Program.BuildScene();
        Assert.False(Game.isMusicOn || Get<AudioSource>("Music").isPlaying);
        Play("BGMusicButton");
        Assert.True(Get<AudioSource>("Music").isPlaying && Game.isMusicOn);
    }
}
