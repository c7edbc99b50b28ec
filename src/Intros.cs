/*
 * Plays the opening splash sequence with DOTween colour fades, and separately loads scene index 1
 * in the background.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Intros : MonoBehaviour
{
    public GameObject hyperSplash;
    public Animator shibaSplash;

    public Image fade;

    public Color hyperColor, prinelioColor;

    public void FadeToPrinelio() {
        StartCoroutine(PrinelioFade());
    }


    private IEnumerator PrinelioFade() {
        // The waits are slightly shorter than the tweens, so the splash object is hidden and the
        // second colour begins before the first tween ends. DOFade(0, 0) then makes the overlay
        // transparent at once.
        fade.DOColor(hyperColor,0.3f);
        yield return new WaitForSeconds(0.16f);
        hyperSplash.SetActive(false);
        fade.DOColor(prinelioColor, 0.2f);
        yield return new WaitForSeconds(0.21f);
        fade.DOFade(0, 0);
        yield return new WaitForSeconds(0.3f);
        shibaSplash.enabled = true;
    }

    public void LoadGame() {
        StartCoroutine(LoadAsync());
    }

    IEnumerator LoadAsync() {
        yield return new WaitForSeconds(2);
        AsyncOperation asyncLoad = SceneManager.LoadSceneAsync(1);
        // With activation held back, Unity stops the load at progress 0.9. The loop waits for that
        // value, and the scene switches only after two more seconds.
        asyncLoad.allowSceneActivation = false;

        while (asyncLoad.progress < 0.9f) {
            yield return null;
        }
        yield return new WaitForEndOfFrame();
        yield return new WaitForSeconds(2);

        asyncLoad.allowSceneActivation = true;
    }

}
