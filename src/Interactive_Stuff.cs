/*
 * Makes a clickable scene object play a sound and an animation when a click is released over it.
 * Unity delivers that click through the required Collider. The Animator stays disabled between
 * plays and is enabled only for the length of the current state plus 0.2 seconds.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Collider))]
public class Interactive_Stuff : MonoBehaviour
{
    private enum InteractiveType { None, OneTimeOnly, Repeat};

    [SerializeField]
    private InteractiveType type;
    [SerializeField]
    private Animator animator;
    [SerializeField]
    private int sound;

    private Coroutine cr_anim = null;
    private int timeClick;

    private void OnMouseUpAsButton() {
        MusicManager.Instance.PlayColSounds(sound);
        switch (type) {
            case InteractiveType.OneTimeOnly:
                // A non-null cr_anim blocks restarts while a play is running. In OneTimeOnly mode
                // the field is never cleared, so the animation plays once per object, while the
                // sound still plays on every click.
                if (cr_anim == null) {
                    cr_anim = StartCoroutine(AnimOneTimeOnly());
                }
                break;
            case InteractiveType.Repeat:
                if (cr_anim == null) {
                    cr_anim = StartCoroutine(Anim());
                }
                break;
        }
    }

    private void Start() {
        animator.enabled = false;
    }

    private IEnumerator Anim() {
        // Rebind returns the animator to its initial state, so each repeat starts from the
        // beginning.
        animator.Rebind();
        animator.enabled = true;
        // Waiting one frame lets the newly enabled Animator enter its state before that state's
        // length is read.
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length + 0.2f);
        animator.enabled = false;
        cr_anim = null;
    }

    private IEnumerator AnimOneTimeOnly() {
        animator.enabled = true;
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(animator.GetCurrentAnimatorStateInfo(0).length + 0.2f);
        animator.enabled = false;
    }
}
