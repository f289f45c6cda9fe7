// Does Unity's part for the game's scripts: builds one scene wired as the Inspector would, sends Awake,
// then Start, then plays each word of the command line and prints the state after the start and each word.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using MoreMountains.CorgiEngine;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Holds every object New created for the current scene, in creation order. Awake and Start are
    /// sent in this order, and Find searches this list.
    /// </summary>
    static readonly List<GameObject> scene = new List<GameObject>();
    /// <summary>
    /// Holds every component Add created, in creation order. A word that is not star, enemy or
    /// finish is tried as a method name on each of these.
    /// </summary>
    static readonly List<Component> components = new List<Component>();
    static readonly string[] panels = { "levelName", "LockedName", "AllButtonpanel", "OptionPanel", "ShopPanel", "backCreditBtn", "levelWinPanel" };
    /// <summary>
    /// BuildScene sets these and Play reads them: the two colliders a star can be touched with, the
    /// ten stars in order, and the finish.
    /// </summary>
    static GameObject player, enemy;
    static GameObject[] stars;
    static FinishLevel finish;

    /// <summary>
    /// With no words, only the state after Start is printed. Each later line follows whatever that
    /// word printed itself.
    /// </summary>
    public static void Main(string[] words)
    {
        BuildScene();
        Console.WriteLine(State());
        foreach (var word in words)
        {
            Play(word);
            Console.WriteLine(State());
        }
    }

    /// <summary>
    /// Unlike GameObject.Find, this also returns inactive objects, looks only at this scene and
    /// takes the first match. It gives null for an absent name.
    /// </summary>
    public static GameObject Find(string name) => scene.Find(g => g.name == name);

    /// <summary>
    /// Objects created inactive still get Awake and Start below, because SendMessage does not check
    /// activeSelf.
    /// </summary>
    static GameObject New(string name, bool active = true)
    {
        var g = new GameObject(name);
        g.SetActive(active);
        scene.Add(g);
        return g;
    }

    static T Add<T>(GameObject g) where T : Component, new()
    {
        var c = g.AddComponent<T>();
        components.Add(c);
        return c;
    }

    static Sprite Sprite(string name) => new Sprite { name = name };
    static AudioClip Clip(string name) => new AudioClip { name = name };

    /// <summary>
    /// It can be called again. Earlier objects drop out of Find and Play, but PlayerPrefs are not
    /// cleared, so a rebuilt scene starts from the saved progress.
    /// </summary>
    public static void BuildScene()
    {
        // The last scene's objects are gone, so this scene's are the first instances again.
        scene.Clear();
        components.Clear();
        MyGameController.instance = null;
        bgAudioSourse.instane = null;

        Add<MyGameController>(New("MyGameController"));
        var managers = New("Managers");
        // The three managers share one object, and each one's Awake overwrites its Singleton
        // Instance from the previous scene.
        Add<GameManager>(managers);
        Add<SoundManager>(managers);
        Add<LevelManager>(managers);

        var music = New("Music");
        Add<AudioSource>(music);
        var musicBtn = Add<Button>(New("MusicButton"));
        musicBtn.image = Add<Image>(musicBtn.gameObject);
        var bgAudio = Add<bgAudioSourse>(music);
        // These fields are private, so reflection fills them. If a field is renamed, GetField
        // returns null and this line throws.
        var serialized = BindingFlags.NonPublic | BindingFlags.Instance;
        typeof(bgAudioSourse).GetField("musicBtn", serialized).SetValue(bgAudio, musicBtn);
        typeof(bgAudioSourse).GetField("musicBtnSprites", serialized).SetValue(bgAudio, new[] { Sprite("music-on"), Sprite("music-off") });

        var menuObject = New("LevelMenu");
        var menu = Add<MyLevelManger>(menuObject);
        Add<loadlevelMenuByLastScene>(menuObject);
        // Range(2, 9) yields 2 to 10. That gives nine locks, with lockIcons[0] for level 2, since
        // level 1 has no lock.
        menu.lockIcons = Enumerable.Range(2, 9).Select(i => New("Lock" + i)).ToArray();
        // Medal1 to Medal10, one per level, start hidden. State lists only the medals that are
        // shown.
        menu.gold = Enumerable.Range(1, 10).Select(i => Add<SpriteRenderer>(New("Medal" + i, false)).gameObject).ToArray();
        menu.goldSprite = Sprite("gold");
        menu.silver = Sprite("silver");
        menu.bronce = Sprite("bronze");
        menu.levelName = New("levelName");
        menu.LockedName = New("LockedName");
        menu.OptionPanel = New("OptionPanel", false);
        menu.ShopPanel = New("ShopPanel", false);
        menu.AllButtonpanel = New("AllButtonpanel");
        menu.backCreditBtn = New("backCreditBtn", false);
        menu.Cam = Add<Animator>(New("Camera")).gameObject;
        menu.defaultVibrateFrame = Sprite("vibrate-on");
        menu.vibrateDisableFrame = Sprite("vibrate-off");
        menu.vibratebtnFrame = Add<Image>(New("VibrateFrame")).gameObject;

        var gameplay = Add<myGameplayManger>(New("Gameplay"));
        gameplay.WinPointText = Add<Text>(New("WinPointText"));
        gameplay.winStarText = Add<Text>(New("WinStarText"));
        // The two colliders carry different tags so a star can tell the player from the enemy.
        player = Add<Collider2D>(New("Sphere (1)")).gameObject;
        player.tag = "Player";
        enemy = Add<Collider2D>(New("Enemy")).gameObject;
        enemy.tag = "Enemy";
        stars = Enumerable.Range(1, 10).Select(i =>
        {
            var star = New("Star" + i);
            Add<Collider2D>(star);
            Add<Animator>(star);
            var pick = Add<myCoinPick>(star);
            pick.collectParticaleFx = New("StarEffect" + i, false);
            pick.PickSfx = Clip("pick");
            return star;
        }).ToArray();
        finish = Add<FinishLevel>(New("Finish"));
        finish.LevelName = "Level2";
        finish.levelWinPanel = New("levelWinPanel", false);
        finish.LevelWinFx = new[] { Clip("win1"), Clip("win2"), Clip("win3") };
        // With UnlimitedActivations off, CheckNumberOfUses is true only while the activation count
        // is below 1.
        finish.UnlimitedActivations = false;
        finish.MaxNumberOfActivations = 1;

        // The list is copied because changing a List during foreach throws. Every object gets
        // Awake before any object gets Start.
        foreach (var g in scene.ToList())
            g.SendMessage("Awake");
        foreach (var g in scene.ToList())
            g.SendMessage("Start");
    }

    public static void Play(string word)
    {
        // Touches the first star that is still active, so repeated star words move through Star1,
        // Star2 and on. Once no star is active, the ?. makes the word do nothing.
        if (word == "star" || word == "enemy")
            stars.FirstOrDefault(s => s.activeSelf)?.SendMessage("OnTriggerEnter2D", (word == "star" ? player : enemy).GetComponent<Collider2D>());
        else if (word == "finish")
            finish.TriggerButtonAction();
        else
            foreach (var c in components)
                c.GetType().GetMethod(word, BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)?.Invoke(c, null);
    }

    /// <summary>
    /// Writes one digit per value, so true, false, true becomes 101.
    /// </summary>
    static string Bits(IEnumerable<bool> values) => string.Concat(values.Select(v => v ? 1 : 0));

    static string State()
    {
        var game = MyGameController.instance;
        var menu = Find("LevelMenu").GetComponent<MyLevelManger>();
        var music = Find("Music").GetComponent<AudioSource>();
        return $"stars {myGameplayManger.instance.playerStar} points {GameManager.Instance.Points} currentLevel {game.currentLevel}"
            + $" forestlevels {Bits(game.forestlevels)} gold {Bits(game.isGold)} silver {Bits(game.isSilver)} bronze {Bits(game.isBronce)}"
            + $" locks {Bits(menu.lockIcons.Select(l => l.activeSelf))} medals {string.Join(",", menu.gold.Where(m => m.activeSelf).Select(m => m.name + ":" + m.GetComponent<SpriteRenderer>().sprite.name))}"
            + $" music {(music.isPlaying ? "playing" : "stopped")} isMusicOn {game.isMusicOn} musicTime {game.musicTime} icon {Find("MusicButton").GetComponent<Image>().sprite.name}"
            + $" isVibrate {PlayerPrefs.GetInt("isVibrate")} icon {menu.vibratebtnFrame.GetComponent<Image>().sprite.name}"
            + $" panels {string.Join(",", panels.Where(p => Find(p).activeSelf))}";
    }
}
