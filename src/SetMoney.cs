/*
 * Shows Prefs.I.MONEY in the attached Text at start and again whenever update is called or sent as
 * a message.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetMoney : MonoBehaviour {

    void Start()
    {
        update();
    }
   
    public void update()
    {

        GetComponent<Text>().text = Prefs.I.MONEY + "";
    }

   
}
