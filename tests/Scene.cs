/*
 * Base class for the fixtures. xUnit builds a new fixture for each test, so the constructor resets
 * the Engine and the scripts' static flags before each one. The helpers build objects, sound
 * prefabs, a camera, a fade and a runner, while Play and Tap advance frames.
 */
using UnityEngine;
using Xunit;

// The engine and the scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from an empty scene, with the scripts' shared flags as a new game has them.</summary>
public abstract class Scene
{
    protected Scene()
    {
        Engine.Reset();
        SceneFadeInOut.Fading = Please_Rate.Rate_Status = Pause.pause = Move_Player.player_stop = Info.info = false;
        Music.music = true;
        CameraController.CurLevel = 1;
    }

    protected static GameObject Make(string name, float x = 0, float y = 0, float size = 0)
    {
        var o = new GameObject(name);
        o.transform.position = new Vector3(x, y, 0);
        // A size of 0 leaves the object without a collider, so taps and raycasts pass through it.
        if (size > 0) o.AddComponent<BoxCollider2D>().size = new Vector2(size, size);
        return o;
    }

    protected static GameObject Sound(string name, float time = 0.5f)
    {
        var o = Engine.Prefab(name);
        // Tests check a sound by finding its clone before its time runs out and not after.
        o.AddComponent<Time_Destroy>().time = time;
        return o;
    }

    protected static GameObject MainCamera()
    {
        var camera = Make("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();
        return camera;
    }

    protected static SceneFadeInOut Fade()
    {
        var o = Make("SceneFadeInOut");
        o.AddComponent<UnityEngine.UI.Image>();
        var fade = o.AddComponent<SceneFadeInOut>();
        fade.fadeSpeed = 4;
        return fade;
    }

    /// <summary>A runner: a long "Land" and a player on it running at 5.</summary>
    protected static Move_Player Runner(float landEnd = 100)
    {
        // The land spans x from -20 to landEnd, with center landEnd/2 - 10 and width landEnd + 20;
        // for 100 that is center 40, width 120. Its top is y 0, where the player's box rests at
        // 0.5.
        var land = Make("Land", landEnd / 2 - 10, -0.5f);
        land.tag = "Land";
        land.AddComponent<BoxCollider2D>().size = new Vector2(landEnd + 20, 1);
        var player = Make("Player", 0, 0.5f, 1);
        player.tag = "Player";
        player.AddComponent<Rigidbody2D>();
        var move = player.AddComponent<Move_Player>();
        move.speed = 5;
        move.jumpForce = new Vector2(0, 350);
        move.Col_time = 0.1f;
        Make("Tap_Controller").AddComponent<Tap_Controller>();
        return move;
    }

    protected static void Play(int frames)
    {
        for (int i = 0; i < frames; i++) Engine.Frame();
    }

    protected static void Tap(float x, float y)
    {
        Engine.Tap(new Vector3(x, y, 0));
        // Each tap also runs one frame, which counts toward the frame totals in the tests.
        Engine.Frame();
    }

    protected static float Y(Component c) => c.transform.position.y;

    protected static float X(Component c) => c.transform.position.x;
}
