/*
 * Checks the item-hunt scene scripts by building small scenes from GameObjects and script
 * components, stepping the Engine frame by frame, and asserting on static flags, PlayerPrefs,
 * loaded level indexes and which clones exist. The helpers place buttons at fixed points, each
 * with a 1 by 1 collider: info at (-5, 4), music at (-5, -4) and zoom at (5, 4). This lets Tap and
 * Hit reach them by position. The last theory reuses all three helpers to show that a running fade
 * or the rate prompt swallows every input.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class FindTests : Scene
{
    static Info MakeInfo(GameObject camera)
    {
        // The info button; its Info_after_Info prefab gets a 4 by 4 collider so that the spawned
        // panel can itself be tapped.
        var info = Make("Info", -5, 4, 1).AddComponent<Info>();
        info.camera = camera;
        info.Info_after_Info = Engine.Prefab("Info_after_Info");
        info.Info_after_Info.AddComponent<BoxCollider2D>().size = new Vector2(4, 4);
        info.Info_after_Info.AddComponent<Destroy_Info_after_info>();
        return info;
    }

    static AudioSource MakeMusic()
    {
        // The returned AudioSource sits on a separate object with Music_Volume, and its volume is
        // what the music test reads.
        var music = Make("Music", -5, -4, 1).AddComponent<Music>();
        music.Stop_music = Engine.Prefab("Stop_music");
        music.Stop_music.AddComponent<Destroy_Stop_music>();
        var source = Make("Source").AddComponent<AudioSource>();
        source.gameObject.AddComponent<Music_Volume>();
        return source;
    }

    static void MakeZoom()
    {
        var manager = Make("Zoom_Manager").AddComponent<Zoom_Manager>();
        // Both icons share one spot, so the name Hit returns at (5, 4) tells which icon is
        // currently hittable.
        manager.Zoom_IN = Make("Zoom_IN", 5, 4, 1);
        manager.Zoom_OUT = Make("Zoom_OUT", 5, 4, 1);
    }

    /// <summary>
    /// Casts a zero-length ray at a point and gives the name of the collider there, or null when
    /// nothing is hit.
    /// </summary>
    static string Hit(float x, float y) => Physics2D.Raycast(new Vector2(x, y), Vector2.zero).collider?.gameObject.name;

    [Fact]
    public void Finding_the_five_items_ends_the_level_toward_the_next()
    {
        PlayerPrefs.SetInt("CurLevel", 1);
        Fade();
        Make("Check_Levels").AddComponent<Check_Levels>();
        var cat = Sound("Cat");
        var items = Enumerable.Range(0, 5).Select(i =>
        {
            var item = Make("Item_" + i);
            item.AddComponent<Image>();
            var find = item.AddComponent<Find_Item>();
            find.Sound_cats = new[] { cat };
            return find;
        }).ToArray();
        // Twenty frames let the fade-in finish so Find is not blocked; the second Find on the same
        // item must not count again.
        Play(20);
        items[0].Find();
        items[0].Find();
        Assert.Equal(1, Check_Levels.Finded_Items);
        Assert.NotNull(GameObject.Find("Cat(Clone)"));
        Play(25);
        // Five frames after the find, the item's image is about half faded, and thirty frames
        // later it is destroyed.
        Assert.InRange(items[0].GetComponent<Image>().color.a, 0.4f, 0.6f);
        Play(30);
        Assert.Null(GameObject.Find("Item_0"));
        foreach (var item in items.Skip(1)) item.Find();
        // Two frames after the fifth find, level 0 is still loaded because the fade-out runs
        // first; twenty frames later, level 3 is loaded and CurLevel has moved from 1 to 2.
        Play(2);
        Assert.Equal(0, Application.loadedLevel);
        Play(20);
        Assert.Equal(3, Application.loadedLevel);
        Assert.Equal(2, PlayerPrefs.GetInt("CurLevel"));
    }

    [Fact]
    public void Running_out_of_taps_fails_once_and_plays_the_level_again()
    {
        Fade();
        Make("Check_Levels").AddComponent<Check_Levels>();
        var label = Make("Label");
        var text = label.AddComponent<TextMesh>();
        var left = label.AddComponent<Left_to_reload>();
        left.Count_Click = 3;
        left.Sound_NO_findedItem = Sound("NO_findedItem", 0.2f);
        // The label starts at Count_Click, and each tap on empty space at (9, 9) counts down: 3
        // gives 2, 1, 0.
        Play(20);
        Assert.Equal("3", text.text);
        var shown = new List<string>();
        for (int i = 0; i < 3; i++)
        {
            Tap(9, 9);
            shown.Add(text.text);
        }
        Assert.Equal(new[] { "2", "1", "0" }, shown);
        // At zero the music flag turns off and the failure sound spawns.
        Assert.False(Music.music);
        Assert.NotNull(GameObject.Find("NO_findedItem(Clone)"));
        // Up to 50 frames run until the fade-out starts. Five frames later the failure sound, with
        // its 0.2 lifetime, is gone, and level 0 is still loaded. Twenty frames after that, level
        // 2 is loaded.
        for (int i = 0; i < 50 && !SceneFadeInOut.Fading; i++) Engine.Frame();
        Play(5);
        Assert.Null(GameObject.Find("NO_findedItem(Clone)"));
        Assert.Equal(0, Application.loadedLevel);
        Play(20);
        Assert.Equal(2, Application.loadedLevel);
    }

    [Fact]
    public void Zoom_swaps_the_icons_and_eases_the_picture_in_and_back_to_the_origin()
    {
        MainCamera();
        MakeZoom();
        Make("Zoom").AddComponent<Zoom>();
        var picture = Make("Picture").AddComponent<NO_Find_Item>();
        // One frame lets the scripts start before the tap on the zoom-in icon, and 100 frames let
        // the easing settle, so the scale can be compared with 2 to two decimals.
        Play(1);
        Tap(5, 4);
        Play(100);
        Assert.True(Zoom_Manager.zoom && Zoom.zoom);
        Assert.Equal("Zoom_OUT", Hit(5, 4));
        Assert.Equal(2f, picture.transform.localScale.x, 2);
        // Moving the picture off the origin checks that zooming out also eases it back to x 0
        // while the scale returns to 1.
        picture.transform.position = new Vector3(1, 1, 0);
        Tap(5, 4);
        Play(100);
        Assert.False(Zoom_Manager.zoom || Zoom.zoom);
        Assert.Equal("Zoom_IN", Hit(5, 4));
        Assert.Equal(1f, picture.transform.localScale.x, 2);
        Assert.Equal(0f, X(picture), 2);
    }

    [Fact]
    public void Info_opens_its_panel_and_a_tap_on_it_or_the_panel_closes_it()
    {
        MakeInfo(MainCamera());
        // Opening shows at once, with the panel clone at z -6. Closing, by the button or by a tap
        // at (0, 0), is checked after one extra frame.
        Tap(-5, 4);
        Assert.True(Info.info);
        Assert.Equal(-6f, GameObject.Find("Info_after_Info(Clone)").transform.position.z);
        Tap(-5, 4);
        Play(1);
        Assert.False(Info.info);
        Assert.Null(GameObject.Find("Info_after_Info(Clone)"));
        Tap(-5, 4);
        Tap(0, 0);
        Play(1);
        Assert.False(Info.info);
        Assert.Null(GameObject.Find("Info_after_Info(Clone)"));
    }

    [Fact]
    public void Music_loads_mute_and_a_tap_toggles_it_saved_with_the_stop_icon()
    {
        // A saved MusicVolume of 0 must start the source muted with the stop icon shown. Each tap
        // flips the saved value, the volume and the icon, and the second tap does so within the
        // tap's own frame.
        PlayerPrefs.SetInt("MusicVolume", 0);
        MainCamera();
        var source = MakeMusic();
        Play(1);
        Assert.Equal(0f, source.volume);
        Assert.NotNull(GameObject.Find("Stop_music(Clone)"));
        Tap(-5, -4);
        Play(1);
        Assert.Equal(1, PlayerPrefs.GetInt("MusicVolume"));
        Assert.Equal(1f, source.volume);
        Assert.Null(GameObject.Find("Stop_music(Clone)"));
        Tap(-5, -4);
        Assert.Equal(0, PlayerPrefs.GetInt("MusicVolume"));
        Assert.Equal(0f, source.volume);
        Assert.NotNull(GameObject.Find("Stop_music(Clone)"));
    }

    [Fact]
    public void Play_Animation_plays_once_and_Random_Animation_starts_at_a_random_point()
    {
        // Both objects share a clip 0.2 long; Random_Animation must start its copy past time 0 and
        // keep the clip in anim_clip.
        var clip = new AnimationClip { name = "Idle", length = 0.2f };
        var once = Make("Once").AddComponent<Animation>();
        once.AddClip(clip, "Idle");
        var play = once.gameObject.AddComponent<Play_Animation>();
        var random = Make("Random").AddComponent<Animation>();
        random.AddClip(clip, "Idle");
        random.gameObject.AddComponent<Random_Animation>();
        Play(1);
        Assert.InRange(random["Idle"].normalizedTime, 0.0001f, 1f);
        Assert.Same(clip, random.GetComponent<Random_Animation>().anim_clip);
        play.Play_Anim();
        Play(1);
        Assert.True(once.isPlaying);
        // Twenty frames let the one-shot clip end, and a second Play_Anim must not start it again.
        Play(20);
        play.Play_Anim();
        Play(1);
        Assert.False(once.isPlaying);
    }

    [Fact]
    public void Scene_fades_in_as_it_starts_and_out_before_the_level_loads()
    {
        // With fadeSpeed 4 the overlay is partly clear after one frame and fully clear, with
        // Fading off, after sixteen.
        var fade = Fade();
        var image = fade.GetComponent<Image>();
        Play(1);
        Assert.True(SceneFadeInOut.Fading);
        Assert.InRange(image.color.a, 0.5f, 0.99f);
        Play(15);
        Assert.False(SceneFadeInOut.Fading);
        Assert.Equal(0f, image.color.a);
        // EndScene(4) fades out first: five frames in, level 0 is still loaded, and ten frames
        // later level 4 is loaded and the overlay is gone.
        fade.EndScene(4);
        Play(5);
        Assert.True(SceneFadeInOut.Fading);
        Assert.Equal(0, Application.loadedLevel);
        Play(10);
        Assert.Equal(4, Application.loadedLevel);
        Assert.Null(GameObject.Find("SceneFadeInOut"));
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void A_fade_or_the_rate_prompt_blocks_taps_and_the_result_screen(bool rating)
    {
        Fade();
        Please_Rate.Rate_Status = rating;
        MakeMusic();
        MakeInfo(MainCamera());
        MakeZoom();
        var result = Make("Result").AddComponent<NewBestScore>();
        result.time_to_close = 100;
        // With rating false the fade-in is still running when the inputs come; with rating true,
        // twenty frames end the fade so only the rate prompt can block.
        if (rating) Play(20);
        void TapAll()
        {
            Tap(-5, 4);
            Tap(-5, -4);
            Tap(5, 4);
            // Restart_Level is the result screen's input and must be ignored like the taps while
            // blocked.
            result.Restart_Level();
        }
        TapAll();
        // Blocked inputs leave info and zoom closed and the music flag at its starting true.
        Assert.False(Info.info || Zoom_Manager.zoom);
        Assert.True(Music.music);
        Please_Rate.Rate_Status = false;
        Play(20);
        Assert.False(SceneFadeInOut.Fading);
        // With the prompt cleared and the fade over, the same inputs open info, zoom in, mute the
        // music, and restart into level 1 twenty frames later.
        TapAll();
        Assert.True(Info.info && Zoom_Manager.zoom);
        Assert.False(Music.music);
        Play(20);
        Assert.Equal(1, Application.loadedLevel);
    }
}
