/*
 * Popup driven by the SendMessage calls "awake" and "sleep", which play its Animator's fadeIn and
 * fadeOut states. The lowercase awake is separate from Unity's Awake, which caches the Animator.
 */
using UnityEngine;

public class PopupScript : MonoBehaviour {
    private Animator anim;

    private void Awake()
    {
        anim = GetComponent<Animator>();
    }

	public void awake()
    {
        anim.Play("fadeIn");
    }

    public void sleep()
    {
        anim.Play("fadeOut");
    }

}
