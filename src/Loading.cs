/*
 * Plays the scene-transition animation and performs the scene load, or the tutorial minigame setup
 * while the tutorial is active. It also provides black and white full-screen fades.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Loading : MonoBehaviour
{

    public string SceneToLoad = "Barracks";
    public Animator myAnim;
    public ShibaSelectedUI selectedManager;

    public Image blackImage;
    public Image whiteImage;

    const string trigger = "Show";

    void Awake()
    {
        myAnim.enabled = true;
    }
    /// <summary>
    /// Stores the target scene and triggers the "Show" animation; a null dog keeps the previously
    /// selected shiba.
    /// </summary>
    public void StartLoading(string nextScene, ShibaStats selectedDog = null)
    {
        SceneToLoad = nextScene;
        myAnim.SetTrigger(trigger);
        MusicManager.Instance.PlayLoading();

        if(selectedDog != null)
        {
            selectedManager.shibaSelected = selectedDog;
        }
    }

   void LoadScene()
    {
        // While the tutorial object is active, the tutorial minigame is set up and no scene is
        // loaded.
        if (UIManager.Instance.myTutorial.gameObject.activeSelf)
        {
            UIManager.Instance.SetupTutMinigame();
        }
        else
            SceneManager.LoadScene(SceneToLoad, LoadSceneMode.Single);
    }


    public void DoFade()
    {
        blackImage.gameObject.SetActive(true);
        // Alpha is reset to 0 first so that every fade starts from transparent, whatever state a
        // previous fade left.
        blackImage.color = new Color(0, 0, 0, 0f);
        blackImage.DOFade(1f, 0.4f);
        
    }

    public void ExitFade()
    {
        // The image is deactivated only after the 0.4 s fade ends, so it keeps covering the screen
        // until then.
        blackImage.DOFade(0f, 0.4f).OnComplete(() =>
        {
            blackImage.gameObject.SetActive(false);
        });
    }

    public void DoWhiteFade()
    {
        whiteImage.gameObject.SetActive(true);
        // Same pattern as DoFade, using white instead of black.
        whiteImage.color = new Color(1, 1, 1, 0f);
        whiteImage.DOFade(1f, 0.4f);
    }

    public void ExitWhiteFade()
    {
        whiteImage.DOFade(0f, 0.4f).OnComplete(() =>
        {
            whiteImage.gameObject.SetActive(false);
        });
    }
}
