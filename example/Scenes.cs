// The scenes of the build list, built in code with the scripts from src/ wired as the scene files
// wire them. Art and sounds are blank placeholders that carry only a name.
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scenes
{
    public static readonly (string, System.Action)[] BuildList =
    {
        ("StartScreen", StartScreen), ("Level1", Level), ("Level2", Level), ("Level3", Level),
    };

    static void StartScreen()
    {
        var sounds = Obj("SoundManager");
        var effects = sounds.AddComponent<SoundManager>();
        Set(effects, "Sound", Source(sounds, "menu music"), "Source", Source(sounds, null), "goalsound", Clip("goal"),
            "Levelcompleted", Clip("won"), "LevelLost", Clip("lost"), "Throw", Clip("throw"), "buttonclick", Clip("click"), "boxhit", Clip("boxhit"));
        var bg = Obj("BGMusic");
        var music = Set(bg.AddComponent<bgmusic>(), "Sound", Source(bg, "music"));

        var canvas = Obj("Canvas");
        var ui = canvas.AddComponent<R_UIManager>();
        var save = canvas.AddComponent<Levelsave>();
        var main = Obj("MainPanel", canvas.transform).transform;
        var play = Btn("PlayBtn", main, save.Play);
        Btn("StartBtn", main, ui.StartBtn);
        var musicBtn = Btn("MusicBtn", main, ui.MusicPlay);
        Btn("MoreBtn", main, save.MoreGame);
        var yinsiBtn = Btn("YinsiBtn", main, ui.yinsiShow);
        Btn("SoundOffBtn", main, music.SoundClose, effects.SoundClose);
        Btn("SoundOnBtn", main, music.SoundOpen, effects.SoundOpen);
        var logo = Obj("LogoBtn", main);
        Click(logo, Set(logo.AddComponent<LogoUICtrl>(), "_sceneName", "StartScreen", "_nameID", "logo").Logo);
        var more = Obj("MoreGamesBtn", main);
        Click(more, Set(more.AddComponent<LogoUICtrl>(), "_sceneName", "StartScreen", "_nameID", "more").More);

        var levelPanel = Obj("LevelPanel", canvas.transform, active: false);
        var grid = Obj("Grid", levelPanel.transform);
        for (int i = 1; i <= 3; i++)
        {
            var item = Click(Obj("Level" + i, grid.transform));
            Obj("Number", item.transform).AddComponent<Text>();
            var stars = Obj("Stars", item.transform);
            for (int s = 1; s <= 3; s++)
                Obj($"Level{i}Star{s}", stars.transform).AddComponent<Image>();
            item.AddComponent<LevelItem>();
        }
        var levels = grid.AddComponent<LevelManager>();
        Btn("HomeBtn", levelPanel.transform, ui.HomeBtn);

        var mask = Obj("Mask", canvas.transform);
        var yinsi = Obj("Yinsi", canvas.transform, active: false);
        Btn("AgreeBtn", yinsi.transform, ui.AgreeThis);
        Btn("NoAgreeBtn", yinsi.transform, ui.NoAgreeThis);
        var close = Btn("CloseBtn", yinsi.transform, ui.YinsiClose);
        close.SetActive(false);
        var agree = Obj("Agree", canvas.transform);
        var menu = new object[] { "mask", mask, "PlayBtn", play, "CloseBtn", close, "yinsi", yinsi, "Agree", agree, "YinsiBtn", new[] { yinsiBtn } };
        Set(save, menu);
        Set(ui, menu);
        Set(ui, "_mainPanel", main.gameObject, "_levelPanel", levelPanel, "onSprite", Art("music on"), "off", Art("music off"),
            "MusicBtn", musicBtn.AddComponent<Image>(), "level", levels, "Grid", grid);

        var dots = Obj("Loadding", canvas.transform);
        for (int i = 1; i <= 3; i++)
            new GameObject("Dot" + i, typeof(RectTransform)).transform.parent = dots.transform;
        dots.AddComponent<Loadding>();
        Obj("BrowserListening").AddComponent<BrowserListening>();
    }

    static void Level()
    {
        var camera = Obj("MainCamera", null, 0, 6, 12);
        Set(camera.AddComponent<Camerafollow>(), "starttarget", Obj("CameraStart", null, 0, 6, 10).transform,
            "Target1", Obj("CameraTarget1", null, 0, 12, -4).transform, "Target2", Obj("CameraTarget2", null, 0, 18, -14).transform);
        var winCamera = Obj("WinCamera", null, 0, 4, -52);

        var canvas = Obj("MainCanvas");
        var ui = canvas.AddComponent<CanvasUi>();
        var inGame = Obj("InGamePanel", canvas.transform);
        for (int i = 1; i <= 3; i++)
            Obj("Progress" + i, inGame.transform).AddComponent<Image>().sprite = Art("Rectangle");
        var winPanel = Obj("WinPanel", canvas.transform).transform;
        Btn("NextBtn", winPanel, ui.Nextlevel);
        Btn("PassBtn", winPanel, ui.Pass);
        Btn("ClearBtn", winPanel, ui.ClearNUm);
        Btn("HomeBtn", winPanel, ui.Home);
        var lostPanel = Obj("LostPanel", canvas.transform).transform;
        Btn("RetryBtn", lostPanel, ui.Reload);
        Btn("HomeBtn", lostPanel, ui.Home);
        ui.level = Obj("Level", canvas.transform).AddComponent<Text>();
        Btn("Button", canvas.transform).AddComponent<Image>();
        var tip = Obj("TipText", Obj("Tip", canvas.transform).transform);
        tip.AddComponent<Text>().text = "Press the Button to shoot";
        tip.AddComponent<TextSet>();
        tip.AddComponent<Fade>();

        Obj("Ground", null, 0, -1, -20, "ground").AddComponent<Collider>();
        for (int i = 1; i <= 3; i++)
            Obj("JumpTrigger" + i, null, 0, 0, 10 - 10 * i, "JumpTrigger").AddComponent<Collider>();
        Obj("Shoottrigger", null, 0, 0, -2, "Shoottrigger").AddComponent<Collider>();
        var hoops = new GameObject[3];
        for (int i = 0; i < 3; i++)
        {
            hoops[i] = Obj("Hoop" + (i + 1), null, 0, 5, -5 - 10 * i);
            hoops[i].AddComponent<MeshCollider>();
            hoops[i].AddComponent<Rigidbody>();
            Set(hoops[i].AddComponent<baskettrigger>(), "conf", hoops[i].AddComponent<ParticleSystem>(), "smoke", hoops[i].AddComponent<ParticleSystem>());
            Obj("Basket" + (i + 1), hoops[i].transform).AddComponent<MeshCollider>();
        }
        var box = Obj("Box", null, 1, 5, -16);
        box.AddComponent<Rigidbody>();
        box.AddComponent<Collider>();
        Set(box.AddComponent<bloxeffect>(), "hooprigid", hoops[1].GetComponent<Rigidbody>(), "Hoop", hoops[1], "BasketCollider", hoops[1].transform.GetChild(0).gameObject);

        var line = Obj("WinLine", null, 0, 0, -40);
        line.AddComponent<Collider>();
        var place2 = Obj("Place2", line.transform, 2, 1, -5).transform;
        var place3 = Obj("Place3", line.transform, -2, 0.5f, -5).transform;

        var player = Obj("Player", null, 0, 0, 0, "Player");
        player.AddComponent<Rigidbody>();
        player.AddComponent<Collider>();
        var label = Obj("PlayerName", player.transform, 0, 2, 0);
        label.AddComponent<TextMeshPro>().text = "Player";
        var hand = Obj("Hand", player.transform, 0, 1, -1).transform;
        var held = BallObject<Ball>("BALL", player.transform, "ball");
        held.transform.position = hand.position;
        Set(player.AddComponent<PlayerJump>(), "Player", player.AddComponent<Animator>(), "text", label,
            "ball", Engine.Prefab(BallObject<Ball>("BALL", null, "ball")), "playermain", player, "maincamera", camera,
            "secondcamera", winCamera, "Rectanglefilled", Art("Rectanglefilled"), "Playerballposition", hand, "position2", place2,
            "playerBall", held.GetComponent<Ball>(), "FirstWaypoint", Obj("Waypoint1", null, 0, 0, -10).transform,
            "SecondWaypoint", Obj("Waypoint2", null, 0, 0, -20).transform, "FinalWaypoint", Obj("Waypoint3", null, 0, 0, -30).transform,
            "movementSpeed", 15f, "HoopMesh1", hoops[0].GetComponent<MeshCollider>(), "HoopMesh2", hoops[1].GetComponent<MeshCollider>(),
            "HoopMesh3", hoops[2].GetComponent<MeshCollider>());
        var ai = Rival<AiJumper, aiball, aibaskettrigger>("Ai", 5, "aiballposition", place2, place3);
        var ai2 = Rival<SecondAiJumper, ai2ball, ai2basketscript>("Ai-2", -5, "ai2ballposition", place2, place3);

        Set(line.AddComponent<winlogic>(), "MainCamera", camera, "Wincamera", winCamera, "Player", player, "Ai1", ai, "Ai2Object", ai2,
            "win1", Obj("Confetti1", line.transform).AddComponent<ParticleSystem>(), "win2", Obj("Confetti2", line.transform).AddComponent<ParticleSystem>(),
            "ename1", Label(ai), "ename2", Label(ai2), "Playername", label.GetComponent<TextMeshPro>(),
            "Playeranim", player.GetComponent<Animator>(), "ai1anim", ai.GetComponent<Animator>(), "ai2anim", ai2.GetComponent<Animator>(),
            "winpos2", place2, "winpos3", place3);
        Obj("BrowserListening").AddComponent<BrowserListening>();
    }

    // A rival with its name label, ball prefab, hoop and waypoints; its tag is its name.
    static GameObject Rival<TJumper, TBall, THoop>(string name, float x, string handField, Transform place2, Transform place3)
        where TJumper : MonoBehaviour, new() where TBall : MonoBehaviour, new() where THoop : MonoBehaviour, new()
    {
        var rival = Obj(name, null, x, 0, 0, name);
        rival.AddComponent<Rigidbody>();
        rival.AddComponent<Collider>();
        Obj(name + "Name", rival.transform, 0, 2, 0).AddComponent<TextMeshPro>();
        var hoop = Obj(name + "Hoop", null, x, 5, -5);
        Set(hoop.AddComponent<THoop>(), "conf", hoop.AddComponent<ParticleSystem>(), "smoke", hoop.AddComponent<ParticleSystem>());
        var ball = Engine.Prefab(BallObject<TBall>(name + "Ball", null, "aiBall"));
        Set(rival.AddComponent<TJumper>(), "Player", rival.AddComponent<Animator>(), "ball", ball, "playermain", rival,
            handField, Obj(name + "Hand", rival.transform, 0, 1, -1).transform, "position2", place2, "position3", place3,
            "aiball", ball.GetComponent<TBall>(), "P1", Obj(name + "Point1", null, x, 0, -10).transform,
            "P2", Obj(name + "Point2", null, x, 0, -20).transform, "P3", Obj(name + "Point3", null, x, 0, -30).transform, "movementSpeed", 15f);
        return rival;
    }

    static TextMeshPro Label(GameObject g) => g.transform.GetChild(0).GetComponent<TextMeshPro>();

    static GameObject BallObject<T>(string name, Transform parent, string selfField) where T : Component, new()
    {
        var ball = Obj(name, parent, tag: "Ball");
        ball.AddComponent<Rigidbody>();
        ball.AddComponent<Collider>();
        Set(ball.AddComponent<T>(), selfField, ball);
        return ball;
    }

    static GameObject Obj(string name, Transform parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged", bool active = true)
    {
        var g = new GameObject(name) { tag = tag };
        g.transform.parent = parent;
        g.transform.localPosition = new Vector3(x, y, z);
        g.SetActive(active);
        return g;
    }

    static GameObject Btn(string name, Transform parent, params UnityAction[] onClick) => Click(Obj(name, parent), onClick);

    static GameObject Click(GameObject g, params UnityAction[] onClick)
    {
        var button = g.AddComponent<Button>();
        foreach (var call in onClick)
            button.onClick.AddListener(call);
        return g;
    }

    // Sets fields by name, public or serialized, as the inspector does.
    static T Set<T>(T component, params object[] fields)
    {
        for (int i = 0; i < fields.Length; i += 2)
            typeof(T).GetField((string)fields[i], BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, fields[i + 1]);
        return component;
    }

    static AudioSource Source(GameObject g, string clip)
    {
        var source = g.AddComponent<AudioSource>();
        source.clip = clip == null ? null : Clip(clip);
        return source;
    }

    static AudioClip Clip(string name) => new AudioClip { name = name };
    static Sprite Art(string name) => new Sprite { name = name };
}

// The tip's fade-out, an animation clip in the scene file; here it lowers the Text's alpha over 3 s.
public class Fade : MonoBehaviour
{
    void Update() => GetComponent<Text>().color.a -= Time.deltaTime / 3;
}
