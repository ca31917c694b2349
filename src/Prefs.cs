/*
 * Singleton holding the player's state as public fields that other scripts read and write directly
 * through Prefs.I. Awake sets session defaults and then loads each saved value from PlayerPrefs,
 * falling back to a default when a key is absent. save writes the persisted fields back under the
 * same keys. RATE_TODAY, CONTINUE, LEVEL, HEART, MAX_HEART and WEAPON are not saved, so they reset
 * on every Awake.
 */
using UnityEngine;


public class Prefs : MonoBehaviour {
    /// <summary>
    /// HideInInspector keeps these public fields out of the Inspector while leaving them
    /// serialized.
    /// </summary>
    [HideInInspector]
    public int RATED;
    [HideInInspector]
    public int NOADS;
    [HideInInspector]
    public int RATE_TODAY;
    [HideInInspector]
    public int FULL;
    [HideInInspector]
    public int CONTINUE;
    [HideInInspector]
    public int LEVEL;
    [HideInInspector]
    public int LEVELS_OPEN;
    [HideInInspector]
    public int MONEY;
    [HideInInspector]
    public int HEART;
    [HideInInspector]
    public int MAX_HEART;

    [HideInInspector]
    public int LEVELS_PASSED;
    [HideInInspector]
    public int AUTO_LOGIN;

    [HideInInspector]
    public int SHOTGUN;
    [HideInInspector]
    public int SABLYA;
    [HideInInspector]
    public int DOUBLEBAR;
    [HideInInspector]
    public int AK;
    [HideInInspector]
    public int GRENA;
    [HideInInspector]
    public int FLARE;
    [HideInInspector]
    public int ROCKET;
    [HideInInspector]
    public int KATANA;
    [HideInInspector]
    public int PIERCER;

    [HideInInspector]
    public string WEAPON;
    [HideInInspector]
    public string USER_ID;

    public static Prefs I;

    void Awake()
    {
        if(I == null)
        {
            I = this;
        } else if(I != this)
        {
            // A duplicate removes only its own component, but it still runs the loading below on
            // its own fields.
            Destroy(this);
        }
        // Session defaults: each run starts with one heart out of three, level 1 and the GUN
        // weapon.
        NOADS = 0;
        RATE_TODAY = 0;
        CONTINUE = 1;
        WEAPON = "GUN";
        MAX_HEART = 3;
        HEART = 1;
        LEVEL = 1;
        

        // Each saved field follows the same pattern: read the key if present, else use a default.
        // A fresh install therefore starts with no weapon owned and one level open.
        if (PlayerPrefs.HasKey("noads"))
        {
            NOADS = PlayerPrefs.GetInt("noads");
        }
        else
        {
            NOADS = 0;
        }

        if (PlayerPrefs.HasKey("rated"))
        {
            RATED = PlayerPrefs.GetInt("rated");
        }
        else
        {
            RATED = 0;
        }

        if (PlayerPrefs.HasKey("full"))
        {
            FULL = PlayerPrefs.GetInt("full");
        }
        else
        {
            FULL = 0;
        }

        if (PlayerPrefs.HasKey("levopen"))
        {
            LEVELS_OPEN = PlayerPrefs.GetInt("levopen");
        }
        else
        {
            LEVELS_OPEN = 1;
        }

        if (PlayerPrefs.HasKey("money"))
        {
            MONEY = PlayerPrefs.GetInt("money");
        }
        else
        {
            // With no saved money, the balance starts at this constant.
            MONEY = 88888888;
        }
        if (PlayerPrefs.HasKey("shotgun"))
        {
            SHOTGUN= PlayerPrefs.GetInt("shotgun");
        }
        else
        {
            SHOTGUN = 0;
        }
        if (PlayerPrefs.HasKey("sablya"))
        {
            SABLYA = PlayerPrefs.GetInt("sablya");
        }
        else
        {
            SABLYA = 0;
        }
        if (PlayerPrefs.HasKey("doublebar"))
        {
            DOUBLEBAR = PlayerPrefs.GetInt("doublebar");
        }
        else
        {
            DOUBLEBAR = 0;
        }
        if (PlayerPrefs.HasKey("ak"))
        {
            AK = PlayerPrefs.GetInt("ak");
        }
        else
        {
            AK = 0;
        }
        if (PlayerPrefs.HasKey("grena"))
        {
            GRENA = PlayerPrefs.GetInt("grena");
        }
        else
        {
            GRENA = 0;
        }
        if (PlayerPrefs.HasKey("flare"))
        {
            FLARE = PlayerPrefs.GetInt("flare");
        }
        else
        {
            FLARE = 0;
        }
        if (PlayerPrefs.HasKey("rocket"))
        {
            ROCKET = PlayerPrefs.GetInt("rocket");
        }
        else
        {
            ROCKET = 0;
        }
        if (PlayerPrefs.HasKey("katana"))
        {
            KATANA = PlayerPrefs.GetInt("katana");
        }
        else
        {
            KATANA = 0;
        }
        if (PlayerPrefs.HasKey("piercer"))
        {
            PIERCER = PlayerPrefs.GetInt("piercer");
        }
        else
        {
            PIERCER = 0;
        }
        // USER_ID is the only saved string, and it defaults to empty.
        if (PlayerPrefs.HasKey("userid"))
        {
            USER_ID = PlayerPrefs.GetString("userid");
        }
        else
        {
            USER_ID = string.Empty ;
        }

        if (PlayerPrefs.HasKey("levelspassed"))
        {
            LEVELS_PASSED = PlayerPrefs.GetInt("levelspassed");
        }
        else
        {
            LEVELS_PASSED = 0;
        }

        if (PlayerPrefs.HasKey("autologin"))
        {
            AUTO_LOGIN = PlayerPrefs.GetInt("autologin");
        }
        else
        {
            AUTO_LOGIN = 0;
        }
    }

    void Start()
    {
        

    }

    /// <summary>
    /// Key names must match the ones read in Awake, or values will not load back. Fields changed
    /// without a later save call are not written.
    /// </summary>
    public void save()
    {
        PlayerPrefs.SetInt("noads", NOADS);
        PlayerPrefs.SetInt("rated", RATED);
        PlayerPrefs.SetInt("full", FULL);
        PlayerPrefs.SetInt("levopen", LEVELS_OPEN);
        PlayerPrefs.SetInt("money", MONEY);
        PlayerPrefs.SetInt("shotgun", SHOTGUN);
        PlayerPrefs.SetInt("sablya", SABLYA);
        PlayerPrefs.SetInt("doublebar", DOUBLEBAR);
        PlayerPrefs.SetInt("ak", AK);
        PlayerPrefs.SetInt("grena", GRENA);
        PlayerPrefs.SetInt("flare", FLARE);
        PlayerPrefs.SetInt("rocket", ROCKET);
        PlayerPrefs.SetInt("katana", KATANA);
        PlayerPrefs.SetInt("piercer", PIERCER);
        PlayerPrefs.SetString("userid", USER_ID);
        PlayerPrefs.SetInt("levelspassed", LEVELS_PASSED);
        PlayerPrefs.SetInt("autologin", AUTO_LOGIN);
    }

    /// <summary>
    /// Resets open levels to 1 and money to 0 in memory and deletes both saved keys. Other saved
    /// fields are untouched.
    /// </summary>
    public void clear()
    {
        LEVELS_OPEN = 1;
        PlayerPrefs.DeleteKey("levopen");
        MONEY = 0;
        PlayerPrefs.DeleteKey("money");
    }

}
