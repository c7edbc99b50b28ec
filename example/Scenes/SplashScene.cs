using UnityEngine;
using UnityEngine.UI;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// Scene 0: the studio logo, whose clip ends by calling SplashSceneLoader.LoadGame, the fade,
    /// and the dog logo, whose clip (started by Intros) ends by calling Intros.LoadGame.
    /// </summary>
    public static class SplashScene
    {
        public static void Build()
        {
            Canvas canvas = B.Canvas("SplashCanvas");

            GameObject shibaSplash = B.Ui("ShibaSplash", canvas.transform);
            Animator shibaAnim = B.Anim(shibaSplash, B.Clip("ShibaSplash", 1f, null, "LoadGame"));
            shibaAnim.enabled = false;
            Intros intros = shibaSplash.AddComponent<Intros>();

            GameObject hyperSplash = B.Ui("HyperSplash", canvas.transform);
            B.Anim(hyperSplash, B.Clip("HyperSplash", 1f, null, "LoadGame"));
            hyperSplash.AddComponent<SplashSceneLoader>().intros = intros;

            intros.hyperSplash = hyperSplash;
            intros.shibaSplash = shibaAnim;
            intros.fade = B.Image("Fade", canvas.transform);
            intros.fade.color = new Color(0f, 0f, 0f, 0f);
            intros.hyperColor = Color.white;
            intros.prinelioColor = new Color(1f, 0.8f, 0.4f, 1f);
        }
    }
}
