/*
 * Removes its GameObject at start when the current platform does not match the chosen life
 * setting. An object marked lifeOnMobile survives only on mobile, and lifeOnDesktop survives only
 * elsewhere.
 */
using UnityEngine;

public class IfMobile : MonoBehaviour {

    public enum Life { lifeOnMobile, lifeOnDesktop};
    public Life life;

    void Start()
    {
        if (Application.isMobilePlatform)
        {
            if(life == Life.lifeOnDesktop)
                Destroy(gameObject);
        } else
        {
            if(life == Life.lifeOnMobile)
                Destroy(gameObject);
        }
    }
}
