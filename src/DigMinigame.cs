/*
 * Runs a swipe-to-dig minigame in which each downward swipe moves the dirt to its next sprite.
 * When the counter reaches the last sprite, a coin is awarded and a new background slides in.
 * Update sends input to Swipe while canSwipe is set, or to Tap while waitToy is set, so at most
 * one handler runs per frame. At the fourth swipe swiping stops and the next mouse release reveals
 * a random toy. Swiping resumes when CanDig(true) is called or when a new background finishes
 * sliding in.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using TMPro;

public class DigMinigame : MonoBehaviour
{
    public ShibaSelectedUI shibaSelection;

    public Transform[] backgrounds;
    /// <summary>
    /// Slide distance: the outgoing background tweens to -yValuePos, and the incoming one starts at
    /// +yValuePos and tweens to 0.
    /// </summary>
    public float yValuePos = 27.32f;

    public SpriteRenderer dirt;
    public Sprite[] dirtSprites;
    public Sprite[] toys;

    public SpriteRenderer toy;

    public Animator digAnimator;

    public BoxCollider2D dirtCollider;

    public GameObject win_particles;
    public GameObject digParticles;
    public Paws paws;
    public GameObject timeMessage;
    public GameObject coinMessage;

    public GameObject tutorial;
    Transform activeBackground;

    Transform lastBackground;

    /// <summary>
    /// canSwipe and waitToy choose which handler Update calls; when both are false, input is
    /// ignored until CanDig or NextBackground turns swiping back on.
    /// </summary>
    bool canSwipe;
    bool waitToy;

    const string digAnim = "Paw_Dig";
    Animator toyAnimator;
    ShibaStats trainingShiba = null;

    void Start()
    {
        // The selected shiba is used only when one is set and its index is not -1; otherwise
        // trainingShiba stays null.
        if (shibaSelection.shibaSelected != null && shibaSelection.shibaSelected.index != -1)
        {
            trainingShiba = shibaSelection.shibaSelected;
        }


        toyAnimator = toy.GetComponent<Animator>();
        toy.gameObject.SetActive(false);
        // The first background counts as the one on screen; GetRandomBackground later chooses only
        // among inactive ones.
        activeBackground = backgrounds[0];
        canSwipe = true;
        win_particles.SetActive(false);
        digParticles.SetActive(false);
        paws.SetDigClips();

        // Analytics
        AnalyticsManager.Instance.minigame1_Info.plays++;
        // Each scene start counts as one play.
        AnalyticsManager.Instance.DispatchAnalyticsMinigame1();

    }

    Vector2 firstPressPos;
    Vector2 secondPressPos;
    Vector2 currentSwipe;
    float timeSwipe;
    bool fastSwipe;

    void Update()
    {
        // Escape returns to the barracks whatever phase the minigame is in.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            UIManager.Instance.GoBarracks();
        }

        if (canSwipe)
        {
            Swipe();
        }
        else if (waitToy)
        {
            Tap();
        }
    }

    /// <summary>
    /// Gives the same reveal as Tap but plays no sound, and it acts only while a toy is awaited.
    /// </summary>
    public void TapDirt()
    {
        if (waitToy)
        {
            toy.gameObject.SetActive(true);
            toy.sprite = toys[Random.Range(0, toys.Length)];
            waitToy = false;
            dirtCollider.enabled = false;
        }
    }

    public void Tap()
    {
        // Reacts to a mouse release anywhere on screen, not only over the dirt.
        if (Input.GetMouseButtonUp(0))
        {
            MusicManager.Instance.PlayToy();
            toy.gameObject.SetActive(true);
            toy.sprite = toys[Random.Range(0, toys.Length)];
            waitToy = false;
            dirtCollider.enabled = false;
        }
    }

    public void CanDig(bool canDig)
    {
        canSwipe = canDig;
    }

    /// <summary>
    /// Counts the downward swipes of the current round and indexes dirtSprites; it is reset to 0
    /// when the round ends.
    /// </summary>
    int swipeIndex = 0;
    public void Swipe()
    {
        if (Input.GetMouseButtonDown(0) && !IsPointerOverUIObject())
        {
            firstPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
            // The press time uses realtimeSinceStartup, so Time.timeScale does not affect it.
            timeSwipe = Time.realtimeSinceStartup;
            fastSwipe = false;

            // A new press speeds up a running dig animation to 1.5; the next valid swipe sets it
            // back to 1.
            if( digAnimator.enabled)
                digAnimator.speed = 1.5f;
        }
        if (Input.GetMouseButtonUp(0) && !IsPointerOverUIObject())
        {

            secondPressPos = new Vector2(Input.mousePosition.x, Input.mousePosition.y);

            currentSwipe = new Vector2(secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);

            // Normalizing makes the direction test independent of how long the drag is.
            currentSwipe.Normalize();

            timeSwipe = Time.realtimeSinceStartup - timeSwipe;
            if (timeSwipe < 1f)
            {
                fastSwipe = true;
            }
            else
            {
                fastSwipe = false;
            }

            //Swipe down
            if (currentSwipe.y < 0 && currentSwipe.x > -0.5f && currentSwipe.x < 0.5f)
            {
                // A swipe counts only when it points down and lies within 30 degrees of vertical
                // (|x| < 0.5): a drag of (100, -300) normalizes to (0.32, -0.95) and counts, while
                // (300, -100) gives (0.95, -0.32) and does not.
                swipeIndex++;

                // The fourth swipe starts the toy phase: canSwipe goes off and waitToy goes on, so
                // Update switches to Tap.
                if (swipeIndex == 4)
                {

                    MusicManager.Instance.PlayDig();

                    // Disabling and then re-enabling the particle object replays it from the
                    // start.
                    digParticles.SetActive(false);
                    digParticles.SetActive(true);

                    // dirtSprites needs an entry at every index the counter reaches.
                    dirt.sprite = dirtSprites[swipeIndex];
                    canSwipe = false;

                    waitToy = true;

                    digAnimator.speed = 1f;
                    digAnimator.enabled = true;
                    digAnimator.Play(digAnim, 0, 0);
                }
                else
                {


                    MusicManager.Instance.PlayDig();


                    digParticles.SetActive(false);
                    digParticles.SetActive(true);

                    dirt.sprite = dirtSprites[swipeIndex];

                    //TOY
                    toy.gameObject.SetActive(false);



                    digAnimator.speed = 1f;
                    digAnimator.enabled = true;
                    digAnimator.Play(digAnim, 0, 0);
                }


                // The round ends when the counter reaches the last sprite index; with 6 sprites
                // that is the fifth swipe. The counter resets here, before the clip check below,
                // and the reward coroutine starts.
                if (swipeIndex >= dirtSprites.Length - 1)
                {
                    canSwipe = false;
                    swipeIndex = 0;
                    StartCoroutine(WaitBeforeMoving());
                }

                // This reads the counter after any reset, so at round end it is 0 and neither clip
                // set changes; a count above 4 selects tap sounds and 1 to 4 selects dig sounds.
                if (swipeIndex > 4)
                {
                    paws.SetTapClips();
                }
                else if (swipeIndex > 0)
                {
                    paws.SetDigClips();
                }
                Debug.Log("down swipe");
                // The tutorial hint hides after the first downward swipe that counts.
                tutorial.SetActive(false);
            }
        }
    }


    /// <summary>
    /// Pays the reward one second after the last swipe, then changes the background one second
    /// later.
    /// </summary>
    IEnumerator WaitBeforeMoving()
    {
        yield return new WaitForSeconds(1f);
        MusicManager.Instance.PlayPrize();
        win_particles.SetActive(false);
        win_particles.SetActive(true);
        coinMessage.SetActive(true);

        UIManager.Instance.AddCoins(1, true, true);

        // Analytics
        AnalyticsManager.Instance.minigame1_Info.coinsWon++;
        AnalyticsManager.Instance.DispatchAnalyticsMinigame1();

        yield return new WaitForSeconds(1f);
        NextBackground();
    }

    void NextBackground()
    {
        // The previous background stays active until its slide-out tween completes, so
        // GetRandomBackground cannot pick it again.
        lastBackground = activeBackground;
        activeBackground = GetRandomBackground();
        canSwipe = false;
        lastBackground.DOMoveY(-yValuePos, 1f).OnComplete(() =>
        {
            lastBackground.gameObject.SetActive(false);
        });


        activeBackground.gameObject.SetActive(true);

        activeBackground.position = new Vector3(0f, yValuePos, 0f);
        activeBackground.DOMoveY(0f, 1f).OnComplete(() =>
        {
            // By now swipeIndex is 0 from the reset in Swipe, so the dirt returns to its first
            // sprite; it is then reparented to the new background and placed at the world origin.
            dirt.sprite = dirtSprites[swipeIndex];
            dirt.transform.parent = activeBackground;
            dirt.transform.position = new Vector3(0f, 0f, 0f);
            toy.gameObject.SetActive(false);
            canSwipe = true;
        });
    }


    /// <summary>
    /// Keeps drawing at random until it gets an inactive background; the loop ends only if one
    /// exists, so with the current background still active at least two are needed.
    /// </summary>
    Transform GetRandomBackground()
    {
        Transform newBackground = backgrounds[Random.Range(0, backgrounds.Length)];

        while (newBackground.gameObject.activeSelf)
        {
            newBackground = backgrounds[Random.Range(0, backgrounds.Length)];
        }

        return newBackground;
    }

    public void ExitMiniGame()
    {
    }


    bool IsPointerOverUIObject()
    {
        // Always returns false, so the UI check in Swipe never blocks a press.
        return false;
    }
}
