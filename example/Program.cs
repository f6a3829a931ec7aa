// Starts the game's scripts on the Unity stand-in: does the host's part (builds a scene from the real
// scripts with their inspector values, plays it, taps) and prints what the scripts themselves show.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    /// <summary>
    /// Places a new object in the scene at (x, y, 0). It gets a box collider only when width is
    /// above 0, so objects made with the default width have none and can't be hit by a tap's
    /// Raycast or by physics.
    /// </summary>
    static GameObject Make(string name, float x = 0, float y = 0, float width = 0, float height = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        if (width > 0) o.AddComponent<BoxCollider2D>().size = new Vector2(width, height);
        return o;
    }

    /// <summary>
    /// Engine.Prefab keeps this object out of the scene, so it acts only once cloned, and each
    /// clone carries a Time_Destroy with the given time.
    /// </summary>
    static GameObject Sound(string name, float time)
    {
        var o = Engine.Prefab(name);
        o.AddComponent<Time_Destroy>().time = time;
        return o;
    }

    static void Main(string[] args)
    {
        // Only a single argument of exactly runner or find picks a scene; anything else prints the
        // usage line.
        if (args.Length == 1 && args[0] == "runner") Runner();
        else if (args.Length == 1 && args[0] == "find") Find();
        else Console.WriteLine("usage: dotnet run --project example -- runner|find");
    }

    static void Runner()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        // The player's 1 by 1 box at y 0.5 spans y 0 to 1. Land below, with height 1 at y -0.5,
        // spans -1 to 0, so the player starts resting on its top.
        var player = Make("Player", 0, 0.5f, 1, 1);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<Animator>();
        player.AddComponent<Player_Animation>();
        var move = player.AddComponent<Move_Player>();
        move.speed = 5;
        move.jumpForce = new Vector2(0, 350);
        move.Col_time = 0.1f;
        var follow = camera.AddComponent<CameraController>();
        follow.speed = 10;
        follow.X_Move = 4;
        follow.player = player;
        // Land reaches from x -10 to 390, and End stands at x 60 with a box from y 0 to 4, across
        // the player's path.
        Make("Land", 190, -0.5f, 400, 1).tag = "Land";
        Make("End", 60, 2, 1, 4).AddComponent<Set_Player_Stop>();
        Make("Tap_Controller").AddComponent<Tap_Controller>();
        Make("Load_Prefs").AddComponent<Load_Prefs>();
        var fade = Make("SceneFadeInOut");
        fade.AddComponent<Image>();
        fade.AddComponent<SceneFadeInOut>().fadeSpeed = 2;

        var level = Make("Generate_Level").AddComponent<Generate_Level>();
        level.Main_Camera = camera.transform;
        level.Zones = new[] { Engine.Prefab("Zone_A"), Engine.Prefab("Zone_B") };
        for (int i = 0; i < 2; i++) Make("Background", i * 30).AddComponent<Move_Background>().speed_BackGround = 2;

        // The banner is a prefab outside the scene, so GameObject.Find in the loop can only see a
        // clone of it, named New_Best_Score(Clone).
        var banner = Engine.Prefab("New_Best_Score");
        banner.AddComponent<RectTransform>();
        banner.AddComponent<Text>();
        banner.AddComponent<Cur_Score_Prefab>().best = true;
        banner.AddComponent<NewBestScore>().time_to_close = 2;
        var score = Make("Score");
        score.AddComponent<RectTransform>();
        var scoreText = score.AddComponent<Text>();
        var cur = score.AddComponent<Cur_Score>();
        cur.New_Best_Score = banner;
        cur.Sound_player_fin = Sound("Sound_player_fin", 1);

        var box = Engine.Prefab("Box");
        box.AddComponent<BoxCollider2D>();
        box.AddComponent<Rigidbody2D>();
        var primitive = box.AddComponent<Destroy_Primitive>();
        primitive.FX_Fin = Engine.Prefab("FX_Fin");
        primitive.FX_Fin.AddComponent<ParticleSystem>().duration = 1;
        primitive.FX_Fin.AddComponent<Destroy_Particle>();
        primitive.Sound_Box_fin = Sound("Sound_Box_fin", 1);
        var spawn = Make("Spawn_Primitives", 5, 10).AddComponent<Spawn_Primitives>();
        spawn.player = player;
        spawn.Level_Activation = 1;
        spawn.Primitives = new[] { box };
        spawn.time_spawn = 1.5f;

        string result = null;
        // Runs until a script loads another level, which moves Application.loadedLevel away from
        // 0.
        for (int frame = 1; Application.loadedLevel == 0; frame++)
        {
            // A tap comes every 90 frames, which is 1.8 s of game time at the 0.02 s step. It is
            // queued before Frame, so that frame reports the button as pressed.
            if (frame % 90 == 0) Engine.Tap(new Vector3(0, 0, 0));
            Engine.Frame();
            // 50 frames make one second at timeScale 1. scoreText tests false once its object is
            // destroyed, which skips the line.
            if (frame % 50 == 0 && scoreText) Console.WriteLine($"{frame / 50,3} s  score {scoreText.text}  player at {player.transform.position.x:0.0}, {player.transform.position.y:0.00}");
            var shown = GameObject.Find("New_Best_Score(Clone)");
            // Keeps the latest banner text, so the printed result comes from the last frame a
            // banner clone was alive, or is null if none appeared.
            if (shown) result = shown.GetComponent<Text>().text;
        }
        Console.WriteLine($"result banner: {result}");
        Console.WriteLine($"level loaded: {Application.loadedLevel}");
        Console.WriteLine($"saved best_score {PlayerPrefs.GetInt("best_score")}, cristall {PlayerPrefs.GetInt("cristall")}");
    }

    static void Find()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        var fade = Make("SceneFadeInOut");
        fade.AddComponent<Image>();
        fade.AddComponent<SceneFadeInOut>().fadeSpeed = 2;
        Make("Check_Levels").AddComponent<Check_Levels>();
        var picture = Make("Picture");
        picture.AddComponent<NO_Find_Item>();
        var cat = Sound("Cat", 0.5f);
        var items = new Find_Item[5];
        for (int i = 0; i < 5; i++)
        {
            var item = Make("Item_" + i, i - 2, -2);
            item.AddComponent<RectTransform>();
            item.AddComponent<Image>();
            items[i] = item.AddComponent<Find_Item>();
            items[i].Sound_cats = new[] { cat };
        }
        var label = Make("Left_to_reload");
        var taps = label.AddComponent<TextMesh>();
        var left = label.AddComponent<Left_to_reload>();
        left.Count_Click = 12;
        left.Sound_NO_findedItem = Sound("NO_findedItem", 1);
        var zoom = Make("Zoom_Manager").AddComponent<Zoom_Manager>();
        // Both buttons sit at (5, 4) with equal z. A tap there hits whichever is live, and if both
        // are, the one added to the scene first.
        zoom.Zoom_IN = Make("Zoom_IN", 5, 4, 1, 1);
        zoom.Zoom_OUT = Make("Zoom_OUT", 5, 4, 1, 1);
        var info = Make("Info", -5, 4, 1, 1).AddComponent<Info>();
        info.camera = camera;
        info.Info_after_Info = Engine.Prefab("Info_after_Info");
        // Clones of the panel carry this 4 by 4 box, which is what a tap on the panel must hit.
        info.Info_after_Info.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
        info.Info_after_Info.AddComponent<Destroy_Info_after_info>();
        var music = Make("Music", -5, -4, 1, 1).AddComponent<Music>();
        music.Stop_music = Engine.Prefab("Stop_music");
        music.Stop_music.AddComponent<Destroy_Stop_music>();
        var source = Make("Music_Source").AddComponent<AudioSource>();
        source.gameObject.AddComponent<Music_Volume>();

        // Frame count shared by Play and Tap, printed as seconds at 0.02 s a frame; for example,
        // 40 frames print as 0.80 s.
        int frames = 0;
        void Play(int count, string what)
        {
            // Stops early once a level is loaded, so calls after the load play no frames.
            for (int i = 0; i < count && Application.loadedLevel == 0; i++, frames++) Engine.Frame();
            Console.WriteLine($"{frames * Time.fixedDeltaTime,5:0.00} s  {what,-22} taps left {taps.text}, found {Check_Levels.Finded_Items}, " +
                $"zoom {Zoom_Manager.zoom} (scale {picture.transform.localScale.x:0.00}), info {Info.info}, music volume {source.volume}");
        }
        void Tap(float x, float y, string what)
        {
            Engine.Tap(new Vector3(x, y, 0));
            // Queues the tap, then plays 60 frames (1.2 s) so the scripts can react before the
            // line is printed.
            Play(60, what);
        }
        // With fadeSpeed 2, the fade-in lowers alpha by 0.04 a frame and clears after about 25
        // frames (0.5 s). Playing 40 frames first makes sure Fading is over, since taps during a
        // fade are ignored.
        Play(40, "scene starts");
        Tap(5, 4, "tap Zoom_IN");
        Tap(5, 4, "tap Zoom_OUT");
        Tap(-5, 4, "tap Info");
        Tap(0, 0, "tap the info panel");
        Tap(-5, -4, "tap Music");
        Tap(-5, -4, "tap Music again");
        // Each item tap is also one that Check_Levels counts against the taps left.
        foreach (var item in items)
        {
            // A tap on an item is a UI button's click.
            Engine.Tap(item.transform.position);
            Engine.Frame();
            item.Find();
            Play(60, "find " + item.gameObject.name);
        }
        while (Application.loadedLevel == 0) Play(50, "");
        Console.WriteLine($"level loaded: {Application.loadedLevel}, saved CurLevel {PlayerPrefs.GetInt("CurLevel")}");
    }
}
