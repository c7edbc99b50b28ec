/*
 * Starts the intro fade from a button via the assigned Intros.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashSceneLoader : MonoBehaviour
{
    public Intros intros;

    public void LoadGame()
    {
        intros.FadeToPrinelio();
    }
}
