/*
 * Tests of the Title, Shop and InapShop scenes, the fades between scenes, saved PlayerPrefs, music
 * and sound effects. They are driven by the player's commands and read back through scene names,
 * Prefs, texts and Animator states. Each test starts in Title with an emptied world and its own
 * PlayerPrefs file. UnityPurchasing.paid marks products as bought, and World.reset empties it
 * before the next test.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Play_with_one_level_open_loads_Level1_after_the_fade()
    {
        // CONTINUE set to 0 becomes 1 once play_btn leads into Level1, and getNextLevel from there
        // opens Level2.
        Prefs.I.CONTINUE = 0;
        play("send Title play_btn", "wait 1");
        Assert.Equal("Level1", World.scene);
        Assert.Equal(1, Prefs.I.CONTINUE);
        play("send Managers getNextLevel", "wait 1");
        Assert.Equal("Level2", World.scene);
    }

    [Fact]
    public void Play_with_more_levels_open_asks_and_play_X_starts_over()
    {
        // With two levels open, play_btn stays on Title and fades in PlayPop; play_X then starts
        // Level1 with CONTINUE set back to 0.
        Prefs.I.LEVELS_OPEN = 2;
        play("send Title play_btn", "wait 1");
        Assert.Equal("Title", World.scene);
        Assert.Equal("fadeIn", state("Title/PlayPop"));
        play("send Title play_X", "wait 1");
        Assert.Equal("Level1", World.scene);
        Assert.Equal(0, Prefs.I.CONTINUE);
    }

    [Fact]
    public void Clear_empties_coins_and_open_levels_for_good()
    {
        Prefs.I.LEVELS_OPEN = 3;
        // restart keeps this test's PlayerPrefs path and only drops the values in memory, so the
        // cleared coins and levels are read back from the file.
        play("send Title clear_V");
        restart();
        Assert.Equal(0, Prefs.I.MONEY);
        Assert.Equal(1, Prefs.I.LEVELS_OPEN);
        Assert.False(Player.command("send Title exitToWin"));
    }

    [Fact]
    public void A_scene_change_waits_for_the_fade_to_black()
    {
        // This is Title's BlackFader. After the change it still reads black, while the one Find
        // returns in Shop is clear, so they are two objects.
        Image fader = GameObject.Find("BlackFader").GetComponent<Image>();
        // At 0.9 s the scene is still Title, and by 1 s it is Shop.
        play("send Managers getShop", "wait 0.9");
        Assert.Equal("Title", World.scene);
        play("wait 0.1");
        Assert.Equal("Shop", World.scene);
        Assert.Equal(Color.black, fader.color);
        Assert.Equal(Color.clear, GameObject.Find("BlackFader").GetComponent<Image>().color);
        play("send Managers getLevel2", "wait 1", "send Managers getNextLevel", "wait 1");
        Assert.Equal("Level3", World.scene);
    }

    [Fact]
    public void Shop_sells_a_weapon_once_and_sends_the_poor_to_the_in_app_shop()
    {
        Prefs.I.MONEY = 1000;
        open("Shop");
        // The double barrel takes 300 of the 1000 coins. Prefs, the shop's coin text and the saved
        // money and doublebar keys all change, and a second click charges nothing and stays in
        // Shop.
        play("click Shop/scroll/panel/doublebar");
        Assert.Equal(700, Prefs.I.MONEY);
        Assert.True(find("Shop/scroll/panel/doublebar/Yes").activeInHierarchy);
        Assert.Equal("700", text("Shop/coinCounter/coins_txt"));
        Assert.Equal(1, PlayerPrefs.GetInt("doublebar"));
        Assert.Equal(700, PlayerPrefs.GetInt("money"));
        play("click Shop/scroll/panel/doublebar", "wait 1");
        Assert.Equal(700, Prefs.I.MONEY);
        Assert.Equal("Shop", World.scene);

        Prefs.I.MONEY = 0;
        open("Shop");
        play("click Shop/scroll/panel/piercer", "wait 1");
        Assert.Equal("InapShop", World.scene);
    }

    [Fact]
    public void Goods_panel_follows_a_drag_and_stops_at_both_ends()
    {
        open("Shop");
        Transform panel = find("Shop/scroll/panel").transform;
        Assert.Equal(860, panel.localPosition.x);
        play("down 1000 300", "drag 900 300", "drag 500 300");
        // 460 is 860 less the 400 between the two drag points. The 100 from the press at 1000 to
        // the first drag at 900 does not count.
        Assert.Equal(460, panel.localPosition.x);
        play("drag -5000 300");
        // Further moves stop at the ends: a drag to -5000 gives -860, and a drag to 9000 after a
        // new press gives 860.
        Assert.Equal(-860, panel.localPosition.x);
        play("up 0 300", "down 0 300", "drag 0 300", "drag 9000 300");
        Assert.Equal(860, panel.localPosition.x);
    }

    [Fact]
    public void Support_us_fails_unpaid_and_grants_coins_once_paid()
    {
        Prefs.I.MONEY = 5;
        open("InapShop");
        // Before the product is paid, the reply holds PaymentDeclined, coins and NOADS stay as
        // they were, and the text clears after 5 s. Once supportUS is paid, the same message adds
        // 1000 coins (5 to 1005) and saves noads as 1.
        play("send InapShop supportUs1");
        Assert.Contains("PaymentDeclined", text("dim/txt"));
        Assert.Equal(5, Prefs.I.MONEY);
        Assert.Equal(0, Prefs.I.NOADS);
        play("wait 5");
        Assert.Equal("", text("dim/txt"));

        UnityPurchasing.paid.Add("supportUS");
        play("send InapShop supportUs1");
        Assert.Equal(1005, Prefs.I.MONEY);
        Assert.Equal(1, PlayerPrefs.GetInt("noads"));
        Assert.Equal("1005", text("InapShop/coinCounter/coins_txt"));
    }

    [Fact]
    public void Restore_gives_every_weapon_of_a_paid_fund()
    {
        UnityPurchasing.paid.Add("fundUS");
        open("InapShop");
        // Only fundUS is paid, yet every listed key, noads included, is expected to be saved as 1.
        play("send InapShop getRestore");
        foreach (string weapon in new[] { "shotgun", "sablya", "doublebar", "ak", "grena", "flare", "rocket", "katana", "piercer", "noads" })
        {
            Assert.Equal(1, PlayerPrefs.GetInt(weapon));
        }
    }

    [Fact]
    public void Conditional_objects_leave_when_their_condition_holds()
    {
        Transform title = GameObject.Find("Title").transform;
        Assert.NotNull(title.Find("exit"));
        Assert.NotNull(title.Find("noAds"));
        Assert.NotNull(title.Find("rate"));
        Prefs.I.NOADS = 1;
        Prefs.I.RATED = 1;
        Application.isMobilePlatform = true;
        open("Title");
        // Title is looked up again after open. With NOADS, RATED and the mobile flag set, exit,
        // noAds and rate are all gone.
        title = GameObject.Find("Title").transform;
        Assert.Null(title.Find("exit"));
        Assert.Null(title.Find("noAds"));
        Assert.Null(title.Find("rate"));
    }

    [Fact]
    public void Title_loaded_again_keeps_one_camera_and_one_managers()
    {
        open("Title");
        // Opening Title over itself is expected to leave exactly one Managers and one Main Camera
        // among all GameObjects.
        Object[] all = Object.FindObjectsOfType(typeof(GameObject));
        Assert.Single(all, o => o.name == "Managers");
        Assert.Single(all, o => o.name == "Main Camera");
    }

    [Fact]
    public void Saved_progress_is_read_back_after_a_restart()
    {
        Assert.Equal(88888888, Prefs.I.MONEY);
        Prefs.I.MONEY = 42;
        Prefs.I.KATANA = 1;
        Prefs.I.LEVELS_OPEN = 3;
        Prefs.I.USER_ID = "u1";
        // save writes the values to this test's file, and restart reads them back into Prefs, the
        // string USER_ID included.
        Prefs.I.save();
        restart();
        Assert.Equal(42, Prefs.I.MONEY);
        Assert.Equal(1, Prefs.I.KATANA);
        Assert.Equal(3, Prefs.I.LEVELS_OPEN);
        Assert.Equal("u1", Prefs.I.USER_ID);
    }

    [Fact]
    public void Music_starts_after_5_s_and_its_pitch_glides_to_the_target()
    {
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        // Nothing plays at 4.8 s; by 5 s the first clip is playing on a loop.
        play("wait 4.8");
        Assert.False(music.isPlaying);
        play("wait 0.2");
        Assert.True(music.isPlaying);
        Assert.True(music.loop);
        Assert.Same(Music.I.audioClips[0], music.clip);
        play("send Managers norm", "wait 1");
        Assert.Equal(1f, music.pitch);
        play("send Managers slow", "wait 1");
        Assert.Equal(0.5f, music.pitch);
    }

    [Fact]
    public void Sound_manager_adds_a_source_only_while_all_are_busy()
    {
        // The private static fxSource is replaced by an empty array, so the manager starts this
        // test with no sources.
        typeof(SoundManager).GetField("fxSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, new AudioSource[0]);
        AudioClip clip = Resources.Load<AudioClip>("snd/kick");
        AudioSource a = SoundManager.playLoop(clip);
        // The looping source is busy, so play gets another. After 0.2 s that one is handed out
        // again, and even after pauseAll the looping one is not reused.
        AudioSource b = SoundManager.play(clip);
        Assert.NotSame(a, b);
        play("wait 0.2");
        Assert.Same(b, SoundManager.play(clip));
        SoundManager.pauseAll();
        Assert.NotSame(a, SoundManager.play(clip));
    }
}
