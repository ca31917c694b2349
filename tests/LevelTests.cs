/*
 * Tests of the Level1 scene, driven by the same commands the player uses and by single World.frame
 * calls, with results read back from HUD texts, Animator state names, Prefs fields and saved
 * PlayerPrefs. The base constructor has already reset the world and opened Title. This constructor
 * then grants the grenade and shotgun and opens Level1, so each test starts there with both. Probe
 * objects stand at chosen points to count die messages and record getBack values.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The player's Level scene. Screen points: sign1 at (340, 460), the shooter at (1090, 210).
/// </summary>
public class LevelTests : GameTest
{
    /// <summary>
    /// The grants go into Prefs before open, so Level1 is loaded with both weapons already owned.
    /// </summary>
    public LevelTests()
    {
        Prefs.I.GRENA = 1;
        Prefs.I.SHOTGUN = 1;
        open("Level1");
    }

    static string bullets() { return text("HUD/bulletCounter/txt"); }

    static GameObject shooter() { return find("Level/Shooter"); }

    [Fact]
    public void Bullets_hit_the_sign_until_the_clip_is_empty_and_the_sixth_hit_drops_a_coin()
    {
        // Only changes to the counter are added, so each shot shows once. 200 frames of 1/32 s
        // give 6.25 s of holding fire, and the seven entries from 6/6 down to 0/6 mean six shots
        // and no refill in that time.
        List<string> counts = new List<string> { bullets() };
        play("mouse 340 460", "down 340 460");
        for (int i = 0; i < 200; i++)
        {
            World.frame();
            if (bullets() != counts.Last()) counts.Add(bullets());
        }
        Assert.Equal(new[] { "6/6", "5/6", "4/6", "3/6", "2/6", "1/6", "0/6" }, counts);
        Assert.Equal("reload_gun", state("Level/Shooter"));
        Vector3 coin = find("Level/coin").transform.localPosition;
        Assert.InRange(coin.x, -400, -200);
        Assert.InRange(coin.y, 70, 180);
    }

    [Fact]
    public void On_mobile_a_pointer_down_aims_and_fires()
    {
        // Level1 is opened again after the flag is set; World.reset, run by the next test's
        // constructor, sets it back to false.
        Application.isMobilePlatform = true;
        open("Level1");
        play("down 340 460");
        Assert.Equal("5/6", bullets());
    }

    [Fact]
    public void The_double_barrel_spends_its_clip_in_one_shot_and_reloads()
    {
        Prefs.I.DOUBLEBAR = 1;
        Prefs.I.WEAPON = "DOUBLEBAR";
        open("Level1");
        play("mouse 340 460", "down 340 460", "wait 1", "up 340 460");
        Assert.Equal("0/2", bullets());
        Assert.Equal("reload_dbarrel", state("Level/Shooter"));
        // The reloaded message alone leaves the counter at 0/2. It reads 2/2 only after a further
        // 0.1 s of play.
        play("send Level/Shooter reloaded");
        Assert.Equal("0/2", bullets());
        play("wait 0.1");
        Assert.Equal("2/2", bullets());
    }

    [Fact]
    public void A_weapon_button_selects_its_weapon()
    {
        // The constructor grants GRENA and SHOTGUN but not DOUBLEBAR, and the weapons row is
        // expected to have no DOUBLEBAR child.
        Assert.Null(GameObject.Find("weapons").transform.Find("DOUBLEBAR"));
        play("click weapons/SHOTGUN");
        Assert.Equal("SHOTGUN", Prefs.I.WEAPON);
        Assert.False(find("weapons/SHOTGUN").GetComponent<BoxCollider>().enabled);
        Assert.False(find("weapons/SHOTGUN/img_sha").GetComponent<SpriteRenderer>().enabled);
        Assert.True(find("weapons/GUN").GetComponent<SpriteRenderer>().enabled);
        Assert.Same(HUD.I.shotgun_bullet, find("HUD/bulletCounter/Im").GetComponent<Image>().sprite);
        play("mouse 340 460", "down 340 460");
        Assert.Equal("5/8", bullets());
    }

    [Fact]
    public void A_thrown_grenade_counts_down_30_s_of_play_and_gives_the_weapon_back()
    {
        play("click weapons/GRENA");
        Assert.Equal("GRENA", Prefs.I.WEAPON);
        play("send Level/Shooter grenadeShoot");
        Assert.Equal("GUN", Prefs.I.WEAPON);
        TextMesh count = find("weapons/GRENA/txt").GetComponent<TextMesh>();
        Assert.Equal("30", count.text);
        // Five seconds spent paused leave the count at 30, so the countdown does not advance while
        // paused.
        play("send HUD pause", "wait 5", "send HUD unpause");
        Assert.Equal("30", count.text);
        // Then 29 s of play reach 1, and one more second empties the text and turns the button's
        // collider back on: 30 s in all, with the pause not counted.
        play("wait 29");
        Assert.Equal("1", count.text);
        play("wait 1");
        Assert.Equal("", count.text);
        Assert.True(find("weapons/GRENA").GetComponent<BoxCollider>().enabled);
    }

    [Fact]
    public void A_contact_costs_a_heart_and_the_last_one_ends_the_level()
    {
        Probe attacker = Probe.at(new Vector3(5000, 0, 0));
        GameObject body = new GameObject("body") { tag = "bodyCollider" };
        body.transform.parent = attacker.transform;
        Collider2D coll = body.AddComponent<BoxCollider2D>();
        // The message is sent straight to the shooter. One contact leaves 2 hearts and has the
        // attacker's Probe record a getBack of 300.
        shooter().SendMessage("OnTriggerStay2D", coll);
        Assert.Equal(2, Prefs.I.HEART);
        Assert.Equal("2", text("HUD/heartCounter/txt"));
        Assert.Equal(300, attacker.pushed);
        shooter().SendMessage("OnTriggerStay2D", coll);
        Assert.Equal(2, Prefs.I.HEART);

        // With no hearts left and a second of play since the last contact, the next contact puts
        // the shooter in die, sends the attacker one die and fades in the lose popup.
        Prefs.I.HEART = 0;
        play("wait 1");
        shooter().SendMessage("OnTriggerStay2D", coll);
        Assert.Equal("die", state("Level/Shooter"));
        Assert.Equal(1, attacker.dies);
        Assert.Equal("fadeIn", state("HUD/losePop"));
    }

    [Fact]
    public void A_slash_kills_within_the_blade_s_reach()
    {
        // The probes stand 500 left of, 700 above and 300 right of the shooter. With KATANA owned,
        // the slash reaches the one at 500 but not the one at 700; without it, the one at 300
        // still dies.
        Vector3 center = shooter().transform.position;
        Probe near = Probe.at(center + new Vector3(-500, 0, 0));
        Probe far = Probe.at(center + new Vector3(0, 700, 0));
        Probe close = Probe.at(center + new Vector3(300, 0, 0));
        Prefs.I.KATANA = 1;
        play("send Level/Shooter slash");
        Assert.Equal(1, near.dies);
        Assert.Equal(0, far.dies);
        Prefs.I.KATANA = 0;
        play("send Level/Shooter slash");
        Assert.Equal(1, close.dies);
    }

    [Fact]
    public void Pause_stops_the_shooter_and_slows_the_music()
    {
        AudioSource music = Camera.main.GetComponent<AudioSource>();
        play("send HUD pause", "mouse 340 460", "down 340 460", "wait 1");
        Assert.Equal("6/6", bullets());
        Assert.Equal("fadeIn", state("HUD/pausePop"));
        play("send HUD unpause", "wait 1");
        Assert.NotEqual("6/6", bullets());
        // Each pitch is read after a second of play: 1 unpaused, 0.5 paused.
        Assert.Equal(1f, music.pitch);
        play("send HUD pause", "wait 1");
        Assert.Equal(0.5f, music.pitch);
    }

    [Fact]
    public void The_HUD_shows_the_level_for_2_s_and_saves_a_rating()
    {
        play("send HUD levelStart 3");
        Assert.Equal("Level 3", text("HUD/txt"));
        play("wait 2");
        Assert.Equal("", text("HUD/txt"));
        play("send HUD hideRate true");
        Assert.Equal(1, PlayerPrefs.GetInt("rated"));
    }

    [Fact]
    public void Gifts_are_collected_after_10_s_and_hearts_stop_at_the_maximum()
    {
        int money = Prefs.I.MONEY;
        drop();
        Assert.Equal(money + 1, PlayerPrefs.GetInt("money"));
        // The addition runs before the concatenation, so with money 5 the expected text is "6",
        // not "51".
        Assert.Equal(money + 1 + "", text("HUD/coinCounter/txt"));

        // The sign's gift is switched to a heart: starting from 2 hearts, the first drop gives 3
        // and the second stays at 3.
        find("Level/sign1").GetComponent<SignScript>().coin.GetComponent<gift>().type = "heart";
        Prefs.I.HEART = 2;
        drop();
        Assert.Equal(3, Prefs.I.HEART);
        drop();
        Assert.Equal(3, Prefs.I.HEART);
    }

    // Six hits on sign1 drop a gift; it is collected 10 s later.
    static void drop()
    {
        // Six shootOnHead messages with argument 1 stand in for six hits, followed by 10 s of play
        // for the gift to be collected.
        for (int i = 0; i < 6; i++) play("send Level/sign1 shootOnHead 1");
        play("wait 10");
    }

    [Fact]
    public void Pool_hands_out_a_flushed_object_before_it_makes_a_new_one()
    {
        // The shooter's gun_bullet prefab is pooled under the Level object. A flushed object is
        // handed back as it is, and only a second create, with nothing flushed, builds a new one
        // named gun_bullet.
        GameObject prefab = shooter().GetComponent<ShooterControl>().gun_bullet;
        Transform level = GameObject.Find("Level").transform;
        GameObject a = Pool.I.create(prefab, level);
        Pool.I.flush(a);
        Assert.Same(a, Pool.I.create(prefab, level));
        GameObject b = Pool.I.create(prefab, level);
        Assert.NotSame(a, b);
        Assert.Equal("gun_bullet", b.name);
    }

    [Fact]
    public void Spawn_points_move_just_off_the_left_edge()
    {
        Assert.Equal(new Vector3(-690, 200, -250), find("Level/spawn1").transform.position);
        Assert.Equal(new Vector3(-690, -100, -250), find("Level/spawn2").transform.position);
    }
}
