using UnityEngine;
using System.Collections;

/// <summary>
/// A pooled bullet. "awake" gets {startX, startY, targetX, targetY, angle} in the Level's frame: the
/// bullet flies to the target, hits the collider under it, then goes back to Pool and tells the
/// shooter that it was spent.
/// </summary>
public class BulletScript : MonoBehaviour {
    public float speed = 2000f;
    public float dmg = 1f;

    public void awake(float[] p)
    {
        GetComponent<SpriteRenderer>().enabled = true;
        transform.localPosition = new Vector3(p[0], p[1], 0);
        StartCoroutine(fly(new Vector3(p[2], p[3], 0)));
    }

    private IEnumerator fly(Vector3 target)
    {
        while (Vector2.Distance(transform.localPosition, target) > 0)
        {
            transform.localPosition = Vector3.MoveTowards(transform.localPosition, target, speed * Time.deltaTime);
            yield return null;
        }
        // As for "getBack", the receiver is the collider's parent.
        Collider2D coll = Physics2D.OverlapPoint(transform.position);
        if (coll)
        {
            coll.transform.parent.SendMessage("shootOnHead", dmg, SendMessageOptions.DontRequireReceiver);
        }
        GetComponent<SpriteRenderer>().enabled = false;
        Pool.I.flush(gameObject);
        ShooterControl.I.set_readyToFire();
    }
}
