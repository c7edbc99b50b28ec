using UnityEngine;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// The "DigMinigame" scene (the dogs' training): the scene's UI with its UIManager, and the dig
    /// itself: backgrounds that slide in, the dirt that each down swipe digs, the toy found on the
    /// fourth swipe, the paws' dig animation and the coin message.
    /// </summary>
    public static class DigScene
    {
        public static void Build()
        {
            BarracksScene.BuildUi(false);
            Minigame(true);
            // After the scene's UIManager, whose Start must run before MissionsController's.
            PersistentScene.Build();
        }

        /// <summary>
        /// The minigame's objects under one root. Built inactive it can be made a prefab (the
        /// tutorial's own copy).
        /// </summary>
        public static DigMinigame Minigame(bool active)
        {
            GameObject root = B.Go("DigMinigame", null, active);
            DigMinigame dig = root.AddComponent<DigMinigame>();
            dig.shibaSelection = GameAssets.ShibaSelection;

            dig.backgrounds = new Transform[3];
            for (int i = 0; i < dig.backgrounds.Length; i++)
            {
                GameObject background = B.Go("Background" + (i + 1), root.transform, i == 0);
                background.AddComponent<SpriteRenderer>().sprite = B.Sprite("DigBackground" + (i + 1));
                dig.backgrounds[i] = background.transform;
            }

            dig.dirtSprites = new Sprite[6];
            for (int i = 0; i < dig.dirtSprites.Length; i++)
            {
                dig.dirtSprites[i] = B.Sprite("Dirt_" + i);
            }
            dig.dirt = B.Make<SpriteRenderer>("Dirt", dig.backgrounds[0]);
            dig.dirt.sprite = dig.dirtSprites[0];
            dig.dirtCollider = dig.dirt.gameObject.AddComponent<BoxCollider2D>();
            dig.dirt.gameObject.AddComponent<DirtTap>().dig = dig;

            dig.toys = new[] { B.Sprite("Toy_Ball"), B.Sprite("Toy_Bone"), B.Sprite("Toy_Duck") };
            dig.toy = B.Make<SpriteRenderer>("Toy", root.transform);
            B.Anim(dig.toy.gameObject, B.Clip("Toy_Appear", 0.5f, null, "Finish"));
            dig.toy.gameObject.AddComponent<ToyPlace>().minigame = dig;

            GameObject paws = B.Go("Paws", root.transform);
            paws.AddComponent<AudioSource>();
            paws.AddComponent<AudioSource>();
            dig.paws = paws.AddComponent<Paws>();
            B.Set(dig.paws, "digClips", new[] { B.AudioClip("Dig1"), B.AudioClip("Dig2"), B.AudioClip("Dig3") });
            B.Set(dig.paws, "tapClips", new[] { B.AudioClip("Tap1"), B.AudioClip("Tap2") });
            dig.digAnimator = B.Anim(paws, B.Clip("Paw_Dig", 0.4f, null, "PlayDig", "FinishAnim"));
            dig.digAnimator.enabled = false;

            dig.win_particles = B.Go("WinParticles", root.transform);
            dig.digParticles = B.Go("DigParticles", root.transform);
            dig.timeMessage = Message("TimeMessage", root.transform, "Come back later!");
            dig.coinMessage = Message("CoinMessage", root.transform, "+1");
            dig.tutorial = B.Go("SwipeDownHint", root.transform);
            B.Make<TMPro.TextMeshPro>("Text", dig.tutorial.transform).text = "Swipe down to dig!";
            return dig;
        }

        /// <summary>A message that shows, plays its clip and hides itself at the end.</summary>
        static GameObject Message(string name, Transform parent, string text)
        {
            GameObject go = B.Go(name, parent, false);
            B.Make<TMPro.TextMeshPro>("Text", go.transform).text = text;
            B.Anim(go, B.Clip("Show", 1f, null, "FinishAnim"));
            go.AddComponent<TImeMessageMini>();
            return go;
        }
    }
}
