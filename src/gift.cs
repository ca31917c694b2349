/*
 * Pickup spawned through the pool. awake places it, starts its idle animation and starts a
 * ten-second timer. shootGift grants the reward, updates the HUD, plays the collect sound and
 * starts the sleep animation. type selects coins or hearts and val sets the amount. getBack and
 * ignition accept their messages and do nothing.
 */
using UnityEngine;
using System.Collections;

public class gift : MonoBehaviour {

    public AudioClip collect;
    private Animator anim;
    public string type = "coin";
    private float vol = 1f;
    public int val = 1;

    private void Start()
    {
        anim = GetComponent<Animator>();
    }

    public void awake(Vector3 pos)
    {
        StartCoroutine("life");
        Vector3 newPos = pos;
        // The z value is derived from y by AdvancedMath.I.getZ.
        newPos.z = AdvancedMath.I.getZ(pos.y);
        transform.localPosition = newPos;
        // The Animator is fetched again here because awake can run on a new object before Start
        // has cached it.
        anim = GetComponent<Animator>();
        anim.Play("gift_idle");
    }

    public void sleep()
    {
        anim.Play("gift_sleep");
        // Returns the object to Pool.I under its name so that create can reuse it.
        Pool.I.flush(gameObject);
    }

    public void getBack(float val)
    {

    }

    public void ignition(float dmg)
    {
    }

    public void shootGift()
    {
        switch (type)
        {
            case "coin":
                // Coins are saved at once; HEART is not among the saved fields.
                Prefs.I.MONEY += val;
                Prefs.I.save();
                break;
            case "heart":
                // The check uses the count before adding, so with val 1 the count stops at
                // MAX_HEART.
                if(Prefs.I.HEART < Prefs.I.MAX_HEART)
                    Prefs.I.HEART += val;
                break;
        }
        HUD.I.update();
        SoundManager.play(collect, vol, 0);
        anim.Play("gift_sleep");
    }

    private IEnumerator life()
    {
        // A gift left uncollected collects itself after ten seconds.
        yield return new WaitForSeconds(10f);
        shootGift();
    }

    private void OnDestroy()
    {
        // Stops the timer so it cannot fire on a destroyed object.
        StopAllCoroutines();
    }

}
