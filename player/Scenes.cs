// The player's scenes. In Unity they are scene files; here each builder makes, in code, only the
// objects, children and fields that the scripts look up. Sprites, textures and clips are blank
// placeholders.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public static void register()
    {
        add("Title", title);
        add("Shop", shop);
        add("InapShop", inapShop);
        // Level1 to Level5 share one builder, so all five levels get the same objects and
        // positions.
        for (int i = 1; i <= 5; i++) add("Level" + i, level);
        add("Result", result);
    }

    // Every scene has a BlackFader.
    static void add(string name, System.Action build)
    {
        // The action is only stored here; when it runs, the root BlackFader is made after the
        // scene's own objects.
        World.scenes[name] = () =>
        {
            build();
            GameObject fader = obj("BlackFader");
            fader.AddComponent<Image>();
            fader.AddComponent<BlackFader_script>();
        };
    }

    static GameObject obj(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        // The parent is set first, so x and y are local: fireCenter at (-60, 20) under Shooter at
        // (450, -150) ends up at world (390, -130).
        if (parent) go.transform.parent = parent.transform;
        go.transform.localPosition = new Vector3(x, y, 0);
        return go;
    }

    static GameObject prefab(string name)
    {
        GameObject go = new GameObject(name);
        World.prefab(go);
        return go;
    }

    static void popup(string name, GameObject parent)
    {
        GameObject go = obj(name, parent);
        go.AddComponent<Animator>();
        go.AddComponent<PopupScript>();
    }

    static void coins(GameObject parent)
    {
        GameObject txt = obj("coins_txt", obj("coinCounter", parent));
        txt.AddComponent<Text>();
        txt.AddComponent<SetMoney>();
    }

    static void title()
    {
        GameObject cam = obj("Main Camera");
        // ScreenToWorldPoint in this player adds the camera's z, -10, to the screen point's z.
        cam.transform.localPosition = new Vector3(0, 0, -10);
        // Camera.main finds the camera only by this tag, and only while the camera is active and
        // enabled.
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.AddComponent<SingletonObject>();
        GameObject managers = obj("Managers");
        managers.AddComponent<SingletonObject>();
        managers.AddComponent<Prefs>();
        managers.AddComponent<LevelManager>();
        // Two clips of 60 seconds each; a non-looping AudioSource playing one counts as playing
        // for 60 seconds of World time.
        managers.AddComponent<Music>().audioClips = new[] { new AudioClip("music1", 60), new AudioClip("music2", 60) };
        managers.AddComponent<SoundManager>();
        managers.AddComponent<PlayFab_script>();
        GameObject title = obj("Title");
        title.AddComponent<Title>();
        popup("PlayPop", title);
        popup("ClearPop", title);
        obj("exit", title).AddComponent<IfMobile>().life = IfMobile.Life.lifeOnDesktop;
        obj("noAds", title).AddComponent<IfNoAds>();
        obj("rate", title).AddComponent<IfRated>();
    }

    static void shop()
    {
        GameObject shop = obj("Shop");
        shop.AddComponent<Shop>();
        coins(shop);
        GameObject panel = obj("panel", obj("scroll", shop));
        // A width of 3000 holds the nine goods at x = i * 300 - 1200, from -1200 for shotgun to
        // 1200 for piercer.
        panel.AddComponent<RectTransform>().rect = new Rect { width = 3000 };
        panel.AddComponent<GoodsPanel>();
        string[] types = { "shotgun", "sablya", "doublebar", "ak", "grena", "flare", "rocket", "katana", "piercer" };
        for (int i = 0; i < types.Length; i++)
        {
            GameObject good = obj(types[i], panel, i * 300 - 1200);
            good.AddComponent<Button>();
            Goods goods = good.AddComponent<Goods>();
            goods.type = types[i];
            // Costs rise in steps of 100, from 100 for shotgun to 900 for piercer.
            goods.cost = (i + 1) * 100;
            // Each good gets empty No and Yes children for scripts to find by name.
            obj("No", good);
            obj("Yes", good);
        }
    }

    static void inapShop()
    {
        GameObject shop = obj("InapShop");
        shop.AddComponent<IAP>();
        shop.AddComponent<IapShop>();
        shop.AddComponent<PlaySoundShot2>();
        shop.AddComponent<PlaySoundShot3>();
        coins(shop);
        GameObject dim = obj("dim");
        dim.AddComponent<Image>();
        dim.AddComponent<IapDimScript>();
        obj("txt", dim).AddComponent<Text>();
    }

    static void level()
    {
        GameObject level = obj("Level");
        GameObject shooter = obj("Shooter", level, 450, -150);
        shooter.AddComponent<Animator>();
        ShooterControl control = shooter.AddComponent<ShooterControl>();
        // Each public GameObject field that ShooterControl itself declares, except bullet, gets
        // its own hidden bullet prefab named after the field; inherited fields are left alone.
        foreach (FieldInfo f in typeof(ShooterControl).GetFields())
        {
            if (f.FieldType == typeof(GameObject) && f.DeclaringType == typeof(ShooterControl) && f.Name != "bullet") f.SetValue(control, bullet(f.Name));
        }
        obj("fireCenter", shooter, -60, 20);
        obj("angleCenter", shooter);
        GameObject telo = obj("img_telo", obj("baseObj", shooter));
        obj("img_sablya", telo).AddComponent<SpriteRenderer>();
        obj("img_katana", telo).AddComponent<SpriteRenderer>();
        // One coin prefab serves both signs.
        GameObject coin = prefab("coin");
        coin.AddComponent<Animator>();
        coin.AddComponent<gift>();
        sign("sign1", level, coin, -300, 100);
        sign("sign2", level, coin, -100, -200);
        // The lane weights 0.3 and 0.7 add up to 1.
        obj("spawn1", level, 0, 200).AddComponent<SpawnPointScript>().weight = 0.3f;
        obj("spawn2", level, 0, -100).AddComponent<SpawnPointScript>().weight = 0.7f;

        GameObject hud = obj("HUD");
        HUD h = hud.AddComponent<HUD>();
        foreach (FieldInfo f in typeof(HUD).GetFields())
        {
            // Every public Sprite field of HUD, whatever its name, gets its own blank Sprite.
            if (f.FieldType == typeof(Sprite)) f.SetValue(h, new Sprite());
        }
        obj("txt", hud).AddComponent<Text>();
        // HUD gets a txt of its own and one under each counter, so its coin text is
        // "HUD/coinCounter/txt", not the Shop's "coinCounter/coins_txt".
        foreach (string counter in new[] { "heartCounter", "coinCounter", "bulletCounter" }) obj("txt", obj(counter, hud)).AddComponent<Text>();
        // bulletCounter was made on the line above, so Find does not return null here.
        obj("Im", hud.transform.Find("bulletCounter").gameObject).AddComponent<Image>();
        foreach (string pop in new[] { "winPop", "losePop", "ratePop", "pausePop" }) popup(pop, hud);

        obj("input").AddComponent<ShooterEventListener>().sightTex = new Texture2D(32, 32);
        GameObject weapons = obj("weapons");
        // Each of the eight buttons has a BoxCollider and no Button, so Player's click sends
        // OnMouseDown to it while the collider is enabled.
        foreach (string weapon in new[] { "GUN", "SHOTGUN", "DOUBLEBAR", "AK", "FLARE", "ROCKET", "PIERCER", "GRENA" })
        {
            GameObject btn = obj(weapon, weapons);
            btn.AddComponent<SpriteRenderer>();
            btn.AddComponent<BoxCollider>();
            obj("img_sha", btn).AddComponent<SpriteRenderer>();
            // Only GRENA gets WeaponGrenadeBtn and a TextMesh child; the other seven get WeaponBtn
            // with their own name in weapon.
            if (weapon == "GRENA")
            {
                btn.AddComponent<WeaponGrenadeBtn>();
                obj("txt", btn).AddComponent<TextMesh>();
            }
            else
            {
                btn.AddComponent<WeaponBtn>().weapon = weapon;
            }
        }
        GameObject engine = obj("Engine");
        engine.AddComponent<EngineScript>();
        engine.AddComponent<AdvancedMath>();
        engine.AddComponent<SlowMusic>();
        engine.AddComponent<Pool>();
    }

    static GameObject bullet(string name)
    {
        GameObject go = prefab(name);
        // The sprite stays hidden until BulletScript.awake shows it, and it is hidden again once
        // the bullet lands.
        go.AddComponent<SpriteRenderer>().enabled = false;
        go.AddComponent<BulletScript>();
        return go;
    }

    static void sign(string name, GameObject level, GameObject coin, float x, float y)
    {
        GameObject sign = obj(name, level, x, y);
        sign.AddComponent<Animator>();
        sign.AddComponent<SignScript>().coin = coin;
        // The collider is centred on the sign and catches points within 75 units on each axis;
        // BulletScript sends shootOnHead to the collider's parent, which is the sign.
        obj("collider", sign).AddComponent<BoxCollider2D>().size = new Vector2(150, 150);
    }

    static void result()
    {
        // levelNum is a child of Result, so show lists it as "Result/levelNum".
        GameObject levelNum = obj("levelNum", obj("Result"));
        levelNum.AddComponent<Text>();
        levelNum.AddComponent<SetLevelNumScript>();
    }
}
