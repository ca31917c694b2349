/*
 * Singleton dimmed overlay that shows a store message for five seconds and then hides itself.
 * setMess turns the image and text on and restarts the timer, and waitSome turns both off again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class IapDimScript : MonoBehaviour {
    private Image dimIm;
    private Text dimTxt;

    public static IapDimScript I;

    void Awake()
    {
        if (I == null)
        {
            I = this;
        }
        else
        {
            Destroy(this);
        }
        // These lines run even on a duplicate instance, so every copy starts hidden.
        dimIm = GetComponent<Image>();
        dimTxt = transform.Find("txt").GetComponent<Text>();
        dimIm.enabled = false;
        dimTxt.enabled = false;
    }

    public void setMess(string mess)
    {
        dimIm.enabled = true;
        dimTxt.enabled = true;
        dimTxt.text = mess;
        // Restarting the named coroutine gives each new message a full five seconds.
        StopCoroutine("waitSome");
        StartCoroutine("waitSome");
    }

    private IEnumerator waitSome()
    {
        yield return new WaitForSeconds(5f);
        dimTxt.text = string.Empty;
        dimIm.enabled = false;
        dimTxt.enabled = false;
    }
}
