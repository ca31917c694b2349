/*
 * Singleton in-game overlay that other scripts reach through HUD.I to show counters, timed banner
 * text and popups. Popups are child objects found by name and driven with SendMessage "awake" and
 * "sleep". Pause and unpause also change the music and send setpause or setunpause to every
 * GameObject found in the scene. The heart and coin counters read Prefs.I on each update call,
 * while bullet counts and the bullet icon are pushed in by callers.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class HUD : MonoBehaviour {
    public static HUD I;
    public Sprite gun_bullet;
    public Sprite shotgun_bullet;
    public Sprite dbarrel_bullet;
    public Sprite ak_bullet;
    public Sprite grena_bullet;
    public Sprite flare_bullet;
    public Sprite rocket;
    public Sprite piercer_bullet;
   
    private void Awake()
    {
        // A second HUD removes only its own component and leaves its GameObject in place.
        if (I == null)
        {
            I = this;
        }
        else
        {
            Destroy(this);
        }
    }

    private void Start()
    {
        update();
        // The bullet counter starts at 6/6 until a caller sets real values.
        setBullets(6, 6);
    }

    public void killEm()
    {
        // Stopping by name first cancels a running banner, so its pending clear cannot wipe the
        // new text early.
        StopCoroutine("showText");
        StartCoroutine("showText", "Kill'em all!");
    }

    public void levelStart(int lev)
    {
        StopCoroutine("showText");
        StartCoroutine("showText", "Level " + lev);
    }

    public void levelEnd(bool win)
    {
        // Music slows for both outcomes before the matching popup fades in.
        Music.I.slow();
        if (win)
        {
            // DontRequireReceiver lets the call pass silently if the popup has no awake handler.
            transform.Find("winPop").SendMessage("awake", SendMessageOptions.DontRequireReceiver);
        }
        else
        {
            transform.Find("losePop").SendMessage("awake", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void showRate()
    {
        transform.Find("ratePop").SendMessage("awake", SendMessageOptions.DontRequireReceiver);
    }

    public void hideRate(bool ok)
    {
        transform.Find("ratePop").SendMessage("sleep", SendMessageOptions.DontRequireReceiver);
        if (ok)
        {
            // Only an accepted rating is stored, so a declined prompt leaves RATED unchanged.
            Prefs.I.RATED = 1;
            Prefs.I.save();
        }
    }

    public void getRestart()
    {
        transform.Find("losePop").SendMessage("sleep", SendMessageOptions.DontRequireReceiver);
        transform.Find("winPop").SendMessage("sleep", SendMessageOptions.DontRequireReceiver);
    }

    private IEnumerator showText(string txt)
    {
        Text t = transform.Find("txt").GetComponent<Text>();
        t.text = txt;
        // The banner clears after two seconds unless a newer showText has stopped this one.
        yield return new WaitForSeconds(2f);
        t.text = string.Empty;
    }

    public void pause()
    {
        transform.Find("pausePop").SendMessage("awake", SendMessageOptions.DontRequireReceiver);
        Music.I.slow();
        // FindObjectsOfType returns only active objects, so inactive ones are not sent setpause.
        Object[] gos = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in gos)
        {
            go.SendMessage("setpause", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void unpause()
    {
        transform.Find("pausePop").SendMessage("sleep", SendMessageOptions.DontRequireReceiver);
        Music.I.norm();
        Object[] gos = FindObjectsOfType(typeof(GameObject));
        foreach (GameObject go in gos)
        {
            go.SendMessage("setunpause", SendMessageOptions.DontRequireReceiver);
        }
    }

    public void update()
    {
        transform.Find("heartCounter/txt").GetComponent<Text>().text = Prefs.I.HEART + "";
        transform.Find("coinCounter/txt").GetComponent<Text>().text = Prefs.I.MONEY + "";
    }

    public void setBullets(int bullets, int shoots)
    {
        transform.Find("bulletCounter/txt").GetComponent<Text>().text = bullets + "/" + shoots;
    }

    public void setWeapon()
    {
        Sprite spr = null;
        // Any WEAPON value without a case leaves spr null, which clears the icon.
        switch (Prefs.I.WEAPON)
        {
            case "GUN": spr = gun_bullet;
                break;
            case "SHOTGUN":
                spr = shotgun_bullet;
                break;
            case "DOUBLEBAR":
                spr = dbarrel_bullet;
                break;
            case "AK":
                spr = ak_bullet;
                break;
            case "GRENA":
                spr = grena_bullet;
                break;
            case "FLARE":
                spr = flare_bullet;
                break;
            case "ROCKET":
                spr = rocket;
                break;
            case "PIERCER":
                spr = piercer_bullet;
                break;
        }

        Image im = transform.Find("bulletCounter/Im").GetComponent<Image>();
        im.sprite = spr;
        // SetNativeSize resizes the icon to the pixel size of the chosen sprite.
        im.SetNativeSize();

    }
    

}
