/*
 * Reward handlers for the two store products. They are named after their product ids, so a
 * SendMessage carrying the id reaches them. Each one grants its reward in Prefs.I, saves, and
 * shows a confirmation through IapDimScript.I. error2 shows a failed product and its reason the
 * same way.
 */
using UnityEngine;
using UnityEngine.Purchasing;

public class IAP : MonoBehaviour {

    public void supportUS()
    {
        SendMessage("playSoundShot3", 1f);
        Prefs.I.MONEY += 1000;
        Prefs.I.NOADS = 1;
        Prefs.I.save();
        // Refreshes the coin counter child so the new balance shows at once.
        transform.Find("coinCounter").BroadcastMessage("update");
        IapDimScript.I.setMess("+ 1000 coins!");
    }

    public void fundUS()
    {
        SendMessage("playSoundShot2", 1f);
        Prefs.I.NOADS = 1;
        Prefs.I.SHOTGUN = 1;
        Prefs.I.SABLYA = 1;
        Prefs.I.DOUBLEBAR = 1;
        Prefs.I.AK = 1;
        Prefs.I.GRENA = 1;
        Prefs.I.FLARE = 1;
        Prefs.I.ROCKET = 1;
        Prefs.I.KATANA = 1;
        Prefs.I.PIERCER = 1;
        Prefs.I.save();
        IapDimScript.I.setMess("All weaponszzz!!!");
    }

    public void error2(Product product, PurchaseFailureReason reason)
    {
        IapDimScript.I.setMess(product + "\n" + reason);
    }
}
