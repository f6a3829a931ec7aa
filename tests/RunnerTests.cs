/*
 * Checks the endless-runner scripts: camera following, running and jumping, zone generation,
 * background scrolling, falling primitives, finish and scoring, followers, trigger sounds, pause
 * and the shop panel. Most tests take a player on a land strip from Runner, step frames, and
 * compare positions, PlayerPrefs values and static flags. The expected distances rest on the rate
 * the run test checks: speed 5 covers 2 units in 20 frames, 0.1 a frame. That same rate sets the
 * tap points in the jump-window theory.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class RunnerTests : Scene
{
    [Fact]
    public void Camera_aims_at_the_level_then_eases_toward_the_player()
    {
        // Without a player the camera must save CurLevel 1 and settle at y 2.7.
        var camera = Make("Main Camera").AddComponent<CameraController>();
        camera.speed = 10;
        camera.X_Move = 4;
        Play(100);
        Assert.Equal(1, PlayerPrefs.GetInt("CurLevel"));
        Assert.Equal(2.7f, Y(camera), 2);
        // With a player at (10, 3), the camera eases to x 10 + X_Move 4 = 14 and to y 4.7, which
        // is 1.7 above the player.
        camera.player = Make("Player", 10, 3);
        Play(100);
        Assert.Equal(14f, X(camera), 2);
        Assert.Equal(4.7f, Y(camera), 2);
    }

    [Fact]
    public void Player_runs_jumps_on_a_tap_once_until_it_lands_and_stops()
    {
        var player = Runner();
        var animator = player.gameObject.AddComponent<Animator>();
        player.gameObject.AddComponent<Player_Animation>();
        Play(20);
        // Twenty frames at speed 5 give x 2.
        Assert.Equal(2f, X(player), 1);
        Assert.False(animator.GetBool("Jump"));
        // A tap starts a jump and sets the animator's Jump flag. The second tap, made in the air,
        // must not add height, so the peak stays between 2.5 and 3.2.
        Tap(0, 0);
        Play(10);
        Assert.True(Y(player) > 1);
        Assert.True(animator.GetBool("Jump"));
        Tap(0, 0);
        float peak = 0;
        // Up to 100 frames run until the player is back near 0.5, its resting height on the land,
        // while the highest y is recorded.
        for (int i = 0; i < 100 && Y(player) > 0.51f; i++, Engine.Frame()) peak = System.Math.Max(peak, Y(player));
        Assert.InRange(peak, 2.5f, 3.2f);
        Assert.Equal(0.5f, Y(player), 1);

        // After player_stop the body must turn kinematic and x must stop changing.
        Move_Player.player_stop = true;
        Play(30);
        float x = X(player);
        Play(10);
        Assert.True(player.GetComponent<Rigidbody2D>().isKinematic);
        Assert.Equal(x, X(player));
    }

    [Theory]
    [InlineData(2, true)]
    [InlineData(10, false)]
    public void A_jump_is_allowed_only_within_Col_time_of_leaving_Land(int framesOffLand, bool jumps)
    {
        // The land ends at x 5, and the 1-wide player leaves it once its center passes 5.5. The
        // loop runs on to 5.5 + 0.1 for each frame off the land: 5.7 for 2 frames, 6.5 for 10.
        // Only the short delay stays within Col_time 0.1, so only it gives an upward velocity.
        var player = Runner(landEnd: 5);
        for (int i = 0; i < 200 && X(player) < 5.5f + framesOffLand * 0.1f; i++) Engine.Frame();
        Tap(0, 0);
        Play(2);
        Assert.Equal(jumps, player.GetComponent<Rigidbody2D>().velocity.y > 0);
    }

    [Fact]
    public void Zones_follow_every_20_units_never_the_same_twice_in_a_row()
    {
        var camera = Make("Main Camera");
        var level = Make("Generate_Level").AddComponent<Generate_Level>();
        level.Main_Camera = camera.transform;
        level.Zones = new[] { "A", "B", "C" }.Select(n => { var zone = Engine.Prefab(n); zone.AddComponent<BoxCollider2D>(); return zone; }).ToArray();
        // The camera moves one unit a frame from 0 to 200, so the generator sees every position.
        for (int x = 0; x <= 200; x++)
        {
            camera.transform.position = new Vector3(x, 0, 0);
            Engine.Frame();
        }
        // Raycasts at x 20, 40 and so on up to 200 must each hit a zone clone, and one at 220 must
        // hit nothing. The indexed Assert.All compares each zone with the one before it.
        var zones = Enumerable.Range(1, 10).Select(k => Physics2D.Raycast(new Vector2(20 * k, 0), Vector2.zero).collider.gameObject.name).ToList();
        Assert.All(zones, z => Assert.EndsWith("(Clone)", z));
        Assert.All(zones.Skip(1), (z, i) => Assert.NotEqual(zones[i], z));
        Assert.Null(Physics2D.Raycast(new Vector2(220, 0), Vector2.zero).collider);
    }

    [Fact]
    public void Background_scrolls_while_the_player_exists_and_leaps_30_ahead()
    {
        var camera = Make("Main Camera");
        var player = Make("Player");
        var background = Make("Background").AddComponent<Move_Background>();
        background.speed_BackGround = 2;
        // Fifty frames at speed 2 move the background to x 2; once the player is destroyed it must
        // stop.
        Play(50);
        Assert.Equal(2f, X(background), 2);
        Object.Destroy(player);
        Play(1);
        float x = X(background);
        Play(10);
        Assert.Equal(x, X(background));
        // A camera at x 20 makes the background jump 30 ahead of where it stopped.
        camera.transform.position = new Vector3(20, 0, 0);
        Play(1);
        Assert.Equal(x + 30, X(background), 2);
    }

    [Fact]
    public void Primitives_drop_spread_around_5_and_leave_their_effect_and_sound()
    {
        var box = Engine.Prefab("Box");
        box.AddComponent<Rigidbody2D>();
        var primitive = box.AddComponent<Destroy_Primitive>();
        primitive.Sound_Box_fin = Sound("Sound_Box_fin");
        primitive.FX_Fin = Engine.Prefab("FX_Fin");
        primitive.FX_Fin.AddComponent<ParticleSystem>().duration = 1;
        primitive.FX_Fin.AddComponent<Destroy_Particle>();
        // Without a player the spawner must drop nothing for 20 frames.
        var spawn = Make("Spawn_Primitives", 5, 10).AddComponent<Spawn_Primitives>();
        spawn.Level_Activation = 1;
        spawn.Primitives = new[] { box };
        spawn.time_spawn = 0.1f;
        Play(20);
        Assert.Null(GameObject.Find("Box(Clone)"));

        spawn.player = Make("Player");
        var xs = new List<float>();
        // Each round waits six frames for one drop, records its x and checks it fell below the
        // spawner's y of 10. It then sets destroy, which removes the drop and leaves its sound and
        // particle effect.
        for (int i = 0; i < 10; i++)
        {
            Play(6);
            var dropped = GameObject.Find("Box(Clone)").GetComponent<Destroy_Primitive>();
            xs.Add(X(dropped));
            Assert.True(Y(dropped) < 10);
            dropped.destroy = true;
            Play(1);
        }
        // Every x lies within 1 of 5, and at least one is neither 5 nor 6, so the spread is not
        // whole numbers only.
        Assert.All(xs, x => Assert.InRange(x, 4f, 6f));
        Assert.Contains(xs, x => x != 5 && x != 6);
        Assert.NotNull(GameObject.Find("Sound_Box_fin(Clone)"));
        Assert.NotNull(GameObject.Find("FX_Fin(Clone)"));
        // With the player gone, 100 frames give the sound's 0.5 lifetime and the effect's duration
        // of 1 time to end.
        Object.Destroy(spawn.player);
        Play(100);
        Assert.Null(GameObject.Find("Sound_Box_fin(Clone)"));
        Assert.Null(GameObject.Find("FX_Fin(Clone)"));
    }

    [Theory]
    [InlineData(5, "new 9", 0.91f, 9)]
    [InlineData(40, "40", 1f, 40)]
    public void Finish_stops_the_run_shows_the_result_and_plays_level_1_again(int best, string shown, float red, int saved)
    {
        PlayerPrefs.SetInt("best_score", best);
        PlayerPrefs.SetInt("cristall", 120);
        // A local function, so the same scene can be set up again after the reload: a runner, a
        // finish trigger at x 10, the prefs loader, the fade, and the score with its best-score
        // banner.
        void Build()
        {
            Runner();
            Make("End", 10, 1, 2).AddComponent<Set_Player_Stop>();
            Make("Load_Prefs").AddComponent<Load_Prefs>();
            Fade();
            var banner = Engine.Prefab("New_Best_Score");
            banner.AddComponent<RectTransform>();
            banner.AddComponent<Text>();
            banner.AddComponent<Cur_Score_Prefab>().best = true;
            banner.AddComponent<NewBestScore>().time_to_close = 1;
            var score = Make("Score");
            score.AddComponent<Text>();
            score.AddComponent<Cur_Score>().New_Best_Score = banner;
            score.GetComponent<Cur_Score>().Sound_player_fin = Sound("Sound_player_fin");
        }
        Build();
        // Up to 200 frames run until the finish sets player_stop; the run scores 9.
        for (int i = 0; i < 200 && !Move_Player.player_stop; i++) Engine.Frame();
        Play(2);
        Assert.Equal("9", GameObject.Find("Score").GetComponent<Text>().text);
        var result = GameObject.Find("New_Best_Score(Clone)").GetComponent<Text>();
        // Best 5 is beaten, so the banner shows "new 9" at red 0.91 and 9 is saved. Best 40 is
        // not, so the banner shows 40 at red 1 and 40 stays. Crystals stay at 120 either way.
        Assert.Equal(shown, result.text);
        Assert.Equal(red, result.color.r);
        Assert.Equal(saved, PlayerPrefs.GetInt("best_score"));
        Assert.Equal(120, PlayerPrefs.GetInt("cristall"));
        Assert.NotNull(GameObject.Find("Sound_player_fin(Clone)"));
        // The finish sound is gone thirty frames later while level 0 is still loaded, and level 1
        // loads forty frames after that.
        Play(30);
        Assert.Null(GameObject.Find("Sound_player_fin(Clone)"));
        Assert.Equal(0, Application.loadedLevel);
        Play(40);
        Assert.Equal(1, Application.loadedLevel);

        // A rebuilt run must start fresh: the player back at x 2 after 20 frames, a score of 1 to
        // 3 and no banner.
        Build();
        Play(20);
        Assert.Equal(2f, X(GameObject.Find("Player").transform), 1);
        Assert.InRange(Cur_Score.cur_score, 1, 3);
        Assert.Null(GameObject.Find("New_Best_Score(Clone)"));
    }

    [Theory]
    [InlineData(3, true)]
    [InlineData(100, false)]
    public void Timed_score_adds_a_point_an_interval_and_saves_a_beaten_best(int best, bool beaten)
    {
        PlayerPrefs.SetInt("BestScore", best);
        var shown = Make("Score");
        var text = shown.AddComponent<TextMesh>();
        var update = shown.AddComponent<ScoreUpdate>();
        // With a point every 0.1 and the player present, 50 frames should give 8 to 10 points.
        update.time_Level_1 = 0.1f;
        update.player = Make("Player");
        var back = Make("Back");
        back.AddComponent<TextMesh>();
        back.AddComponent<ScoreUpdate_back_Text>().text = shown;
        Play(50);
        // The saved best becomes the new score only when the old best, 3, is beaten; a best of 100
        // stays.
        int score = ScoreUpdate.cur_Score, saved = beaten ? score : best;
        Assert.InRange(score, 8, 10);
        Assert.Equal("Score: " + score, text.text);
        Assert.Equal(text.text, back.GetComponent<TextMesh>().text);
        Assert.Equal(saved, PlayerPrefs.GetInt("BestScore"));
        var menu = Make("Menu");
        var menuText = menu.AddComponent<TextMesh>();
        // A menu ScoreUpdate shows the saved best as a bare number.
        menu.AddComponent<ScoreUpdate>().isMenu = true;
        Play(1);
        Assert.Equal(saved.ToString(), menuText.text);
    }

    [Fact]
    public void Followers_track_the_player_and_the_camera_band()
    {
        var player = Make("Player", 3, 4);
        player.tag = "Player";
        var fx = Make("FX").AddComponent<FX_Player>();
        fx.player = player;
        var target = Make("Target").AddComponent<Particle_Target>();
        // With the camera at x 150, Svetlyak_pos must spawn S1 and remove its own object.
        Make("Main Camera", 150).tag = "MainCamera";
        Make("Svetlyak").AddComponent<Svetlyak_pos>().Svetlyak = new[] { Engine.Prefab("S0"), Engine.Prefab("S1") };
        Play(1);
        // FX copies the player's x and the particle target copies the player's y; FX is removed
        // within two frames of the player being destroyed.
        Assert.Equal(3f, X(fx));
        Assert.Equal(4f, Y(target));
        Assert.NotNull(GameObject.Find("S1(Clone)"));
        Assert.Null(GameObject.Find("Svetlyak"));
        Object.Destroy(player);
        Object.Destroy(target);
        Play(2);
        Assert.Null(GameObject.Find("FX"));
    }

    [Fact]
    public void Event_sound_plays_on_the_first_entry_only()
    {
        // The player starts inside the trigger, so one frame plays the sound. Its 0.05 lifetime
        // ends while the player is away, and re-entering must not spawn another.
        var body = Make("Player", 0, 0, 1).AddComponent<Rigidbody2D>();
        body.isKinematic = true;
        var trigger = Make("Event", 0, 0, 1);
        trigger.GetComponent<BoxCollider2D>().isTrigger = true;
        trigger.AddComponent<Event_Sound>().sounds = Sound("Sound", 0.05f);
        Play(1);
        Assert.NotNull(GameObject.Find("Sound(Clone)"));
        body.transform.position = new Vector3(5, 0, 0);
        Play(5);
        body.transform.position = new Vector3(0, 0, 0);
        Play(1);
        Assert.Null(GameObject.Find("Sound(Clone)"));
    }

    [Fact]
    public void Pause_holds_the_player_until_play_is_tapped()
    {
        MainCamera();
        var player = Runner();
        var pause = Make("Pause", 5, 5, 1).AddComponent<Pause>();
        pause.Play_after_pause = Engine.Prefab("Play_after_pause");
        pause.Play_after_pause.AddComponent<BoxCollider2D>();
        pause.Play_after_pause.AddComponent<Destroy_Play_after_pause>();
        Play(5);
        // Tapping pause freezes the player and shows the play prefab. Tapping the same point again
        // removes the prefab and lets the player move more than 0.5 in ten frames.
        Tap(5, 5);
        float x = X(player);
        Play(20);
        Assert.Equal(x, X(player));
        Assert.NotNull(GameObject.Find("Play_after_pause(Clone)"));
        Tap(5, 5);
        Play(10);
        Assert.Null(GameObject.Find("Play_after_pause(Clone)"));
        Assert.True(X(player) > x + 0.5f);
    }

    [Fact]
    public void Shop_opens_forward_closes_backward_and_frames_the_saved_player()
    {
        // A saved player 2 makes the frame move to Magaz_player_2 at x 7.
        PlayerPrefs.SetInt("player", 2);
        Make("Load_Prefs").AddComponent<Load_Prefs>();
        Make("Magaz_player_2", 7, 1);
        var frame = Make("Frame").AddComponent<Magaz_frame>();
        var panel = Make("Magaz").AddComponent<Magaz_MAIN>();
        var clip = new AnimationClip { name = "Magaz_MAIN", length = 0.5f };
        panel.gameObject.AddComponent<Animation>().AddClip(clip, clip.name);
        var back = Make("Back").AddComponent<Magaz_MAIN>();
        back.Button_back = true;
        back.Sound_but = panel.Sound_but = Sound("Sound_but");
        Play(1);
        Assert.Equal(7f, X(frame));

        // Showing plays the 0.5 clip forward at speed 1, with the flag set until the clip ends.
        panel.Show_Magaz_Main();
        Play(2);
        var state = panel.GetComponent<Animation>()["Magaz_MAIN"];
        Assert.True(Magaz_MAIN.status_Magaz_animation);
        Assert.Equal(1f, state.speed);
        Play(30);
        Assert.False(Magaz_MAIN.status_Magaz_animation);

        // Escape plays the clip backward from near its end, at speed -1 and time 0.4 to 0.5.
        Engine.Key(KeyCode.Escape);
        Play(2);
        Assert.True(Magaz_MAIN.status_Magaz_animation);
        Assert.Equal(-1f, state.speed);
        Assert.InRange(state.time, 0.4f, 0.5f);
        Play(30);
        panel.Show_Magaz_Main();
        Play(30);
        // The Back instance, marked with Button_back, also closes the panel backward.
        back.Hide_Magaz_Main();
        Play(2);
        Assert.Equal(-1f, state.speed);
        Assert.True(Magaz_MAIN.status_Magaz_animation);
    }
}
