using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// A full-screen image, clear at first, that fades to black in the second before a scene change.
/// </summary>
public class BlackFader_script : MonoBehaviour {
    public static BlackFader_script I;
    private Image img;

    private void Awake()
    {
        if (I == null)
        {
            I = this;
        }
        else
        {
            Destroy(this);
        }
        img = GetComponent<Image>();
        img.color = Color.clear;
    }

    public void blackFade()
    {
        StartCoroutine("fade");
    }

    private IEnumerator fade()
    {
        float t = 0.0f;
        while (t < 1.0f)
        {
            img.color = Color.Lerp(Color.clear, Color.black, t);
            t += Time.deltaTime;
            yield return null;
        }
        img.color = Color.black;
    }
}
