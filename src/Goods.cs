/*
 * Shop tile for one unlockable weapon. The type string picks one ownership flag in Prefs.I. The
 * tile shows a Yes marker when the weapon is owned, a No marker when it is unaffordable, and
 * otherwise stays buyable. Clicking a buyable tile sets the flag, deducts the cost, refreshes
 * every sibling tile and the coin text, then saves. Clicking an unowned tile the player cannot
 * afford opens the in-app shop scene. getVar and setVar map the same nine type strings to Prefs
 * fields.
 */
using UnityEngine;
using UnityEngine.UI;

public class Goods : MonoBehaviour {
    public string type;
    public int cost;
    private bool active;
    private bool bought;
    private Button btn;
    private GameObject no;
    private GameObject yes;


    private void Start()
    {
        btn = GetComponent<Button>();
        btn.onClick.AddListener(onclick);
        no = transform.Find("No").gameObject;
        yes = transform.Find("Yes").gameObject;
        // This must run after the No and Yes children are cached, because update toggles them.
        update();
    }

    public void update()
    {
        // A flag of 0 means not owned. A type string with no matching case also reads 0 through
        // getVar, so it is treated as unowned.
        if (getVar(type) == 0)
        {
            yes.SetActive(false);
            // Example: with MONEY at 500, a cost of 500 is buyable and a cost of 501 shows No.
            if (Prefs.I.MONEY >= cost)
            {
                no.SetActive(false);
                active = true;
            }
            else
            {
                no.SetActive(true);
                active = false;
            }
        }
        else
        {
            active = false;
            bought = true;
            no.SetActive(false);
            yes.SetActive(true);
        }
    }

    private void onclick()
    {
        if (active)
        {
            setVar(type, 1);
            Prefs.I.MONEY -= cost;
            // Every sibling tile re-runs update, so a tile that was affordable before this
            // purchase switches to No if the remaining money no longer covers it.
            transform.parent.BroadcastMessage("update");
            // The path climbs three parents to reach the shop's coin text, so the tile must sit at
            // that depth in the hierarchy.
            transform.parent.parent.parent.Find("coinCounter/coins_txt").SendMessage("update");
            Prefs.I.save();
        } else if (!bought)
        {
            LevelManager.I.getInapShop();
        }
    }

    private void OnDestroy()
    {
        btn.onClick.RemoveListener(onclick);
    }

    /// <summary>
    /// Returns 0 for a type string that matches none of the cases.
    /// </summary>
    private int getVar(string nam)
    {
        int val = 0;
        switch (nam)
        {
            case "shotgun":
                val = Prefs.I.SHOTGUN;
                break;
            case "sablya":
                val = Prefs.I.SABLYA;
                break;
            case "doublebar":
                val = Prefs.I.DOUBLEBAR;
                break;
            case "ak":
                val = Prefs.I.AK;
                break;
            case "grena":
                val = Prefs.I.GRENA;
                break;
            case "flare":
                val = Prefs.I.FLARE;
                break;
            case "rocket":
                val = Prefs.I.ROCKET;
                break;
            case "katana":
                val = Prefs.I.KATANA;
                break;
            case "piercer":
                val = Prefs.I.PIERCER;
                break;
        }
        return val;
    }

    /// <summary>
    /// Marks the matching weapon as owned in Prefs.I. A name with no matching case changes nothing.
    /// </summary>
    private void setVar(string nam, int val)
    {
        switch (nam)
        {
            case "shotgun":
                Prefs.I.SHOTGUN = 1;
                break;
            case "sablya":
                Prefs.I.SABLYA = 1;
                break;
            case "doublebar":
                Prefs.I.DOUBLEBAR = 1;
                break;
            case "ak":
                Prefs.I.AK = 1;
                break;
            case "grena":
                Prefs.I.GRENA = 1;
                break;
            case "flare":
                Prefs.I.FLARE = 1;
                break;
            case "rocket":
                Prefs.I.ROCKET = 1;
                break;
            case "katana":
                Prefs.I.KATANA = 1;
                break;
            case "piercer":
                Prefs.I.PIERCER = 1;
                break;
        }
    }

}
