/*
 * Plays the shiba model's animations and turns taps on it into selection calls on UIManager. Two
 * animators live on separate objects, a front one and a 3C one, and most animation methods
 * activate one while deactivating the other. UpdateAnims reads the status of the ShibaController
 * on the same object, fetched in Awake. It runs from OnEnable and Start unless isMorphing is set.
 * Taps are ignored whenever an event-system raycast finds UI under the pointer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;

public class ShibaInteractive : MonoBehaviour
{
    [SerializeField] public UIManager uiManager;
    [SerializeField] public Animator myAnimFront;
    [SerializeField] public Animator myAnim3C;
    [SerializeField] public Material myMaterial;

    /// <summary>
    /// While true, enabling the object does not reset animations, so a morph pose set elsewhere
    /// keeps playing.
    /// </summary>
    public bool isMorphing = false;

    /// <summary>
    /// Makes Bored and Training_Wait use the 3C idle instead of the front idle.
    /// </summary>
    public bool idleIs3Q = false;

    private ShibaController myController;

    private const string animIdle = "Front_Idle";

    private const string animPoseA = "Front_PoseA";
    private const string animPoseB = "Front_PoseB";
    private const string animPoseC = "Front_PoseC";
    private const string animPoseD = "Front_PoseD";

    private const string animMorphing = "Front_Morphing";
    private const string animMorphingLoop = "Front_MorphingLoop";

    private const string animDefeat = "Front_Defeat";

    //3Q
    private const string anim3C_Dig = "3C_Dig";
    private const string anim3C_Idle = "3C_Idle";


    private void Awake()
    {
        myController = GetComponent<ShibaController>();
    }

    void OnEnable()
    {
        if (!isMorphing)
        {
            UpdateAnims();
        }
    }

    /// <summary>
    /// On first activation Unity calls OnEnable before Start, so UpdateAnims runs twice then.
    /// </summary>
    private void Start()
    {
        if (!isMorphing)
        {
            UpdateAnims();
        }
    }

    public void UpdateAnims()
    {
        switch (myController.stats.myStatus)
        {
            case ShibaStatus.Status.Bored:

                if (idleIs3Q)
                {
                    myAnim3C.gameObject.SetActive(true);
                    myAnimFront.gameObject.SetActive(false);

                    myAnim3C.Play(anim3C_Idle, 0, 0f);
                }
                else
                {
                    myAnim3C.gameObject.SetActive(false);
                    myAnimFront.gameObject.SetActive(true);
                    myAnimFront.Play(animIdle, 0, 0f);
                }

                break;

            // Training always uses the 3C dig clip, whatever idleIs3Q says.
            case ShibaStatus.Status.Training:

                myAnim3C.gameObject.SetActive(true);
                myAnimFront.gameObject.SetActive(false);

                myAnim3C.Play(anim3C_Dig, 0, 0f);

                break;

            case ShibaStatus.Status.Training_Wait:

                if (idleIs3Q)
                {
                    myAnim3C.gameObject.SetActive(true);
                    myAnimFront.gameObject.SetActive(false);

                    myAnim3C.Play(anim3C_Idle, 0, 0f);
                }
                else
                {
                    myAnim3C.gameObject.SetActive(false);
                    myAnimFront.gameObject.SetActive(true);
                    myAnimFront.Play(animIdle, 0, 0f);
                }

                break;

            // OnMission leaves whichever animator and clip are current.
            case ShibaStatus.Status.OnMission:

                break;
        }
    }

    /// <summary>
    /// The first check handles normal play and acts only for a Bored shiba when UIManager is not
    /// busy. The second is evaluated on its own and depends on the tutorial's tap permission and
    /// dog animation state instead of status.
    /// </summary>
    void OnMouseUpAsButton()
    {
        if (!uiManager.isBusy && !IsPointerOverUIObject())
        {
            switch (myController.stats.myStatus)
            {
                case ShibaStatus.Status.Bored:

                    uiManager.SelectDog(this.gameObject);
                    uiManager.TapMenuShiba(this.gameObject);

                    break;

                case ShibaStatus.Status.OnMission:
                    break;
            }
        }

        if (uiManager.CanTapDogTut() && !uiManager.IsAnimatingDog() && !IsPointerOverUIObject())
        {
            uiManager.SelectDog(this.gameObject);
            uiManager.TapMenuShiba(this.gameObject);

            if (uiManager.myTutorial.gameObject.activeSelf)
                uiManager.TurnOffShibaSelector();
        }
    }

    /// <summary>
    /// Any hit from any raycaster at the mouse position counts, so a tap through a button or panel
    /// never selects the dog.
    /// </summary>
    bool IsPointerOverUIObject()
    {
        PointerEventData eventDataCurrentPosition = new PointerEventData(EventSystem.current);
        eventDataCurrentPosition.position = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
        List<RaycastResult> results = new List<RaycastResult>();
        EventSystem.current.RaycastAll(eventDataCurrentPosition, results);
        return results.Count > 0;
    }

    public void PlayTrainingFinishAnim()
    {
        myAnim3C.gameObject.SetActive(false);
        myAnimFront.gameObject.SetActive(true);

        // The integer Random.Range excludes its maximum, giving 0 to 3; 3 falls to the last branch
        // and plays pose D.
        int pose = Random.Range(0, 4);

        if (pose == 0)
            myAnimFront.Play(animPoseA, 0, 0f);
        else if (pose == 1)
            myAnimFront.Play(animPoseB, 0, 0f);
        else if (pose == 2)
            myAnimFront.Play(animPoseC, 0, 0f);
        else
            myAnimFront.Play(animPoseD, 0, 0f);
    }

    public void PlayMissionSendAnim()
    {
        myAnim3C.gameObject.SetActive(false);
        myAnimFront.gameObject.SetActive(true);

        int pose = Random.Range(0, 4);

        if (pose == 0)
            myAnimFront.Play(animPoseA, 0, 0f);
        else if (pose == 1)
            myAnimFront.Play(animPoseB, 0, 0f);
        else if (pose == 2)
            myAnimFront.Play(animPoseC, 0, 0f);
        else
            myAnimFront.Play(animPoseD, 0, 0f);
    }

    /// <summary>
    /// Neither morph method switches animators, so the front object must already be active.
    /// </summary>
    public void PlayMorphingPose()
    {
        myAnimFront.Play(animMorphing, 0, 0f);
    }

    public void PlayMorphingLoop()
    {
        myAnimFront.Play(animMorphingLoop, 0, 0f);
    }

    public void PlayIdle()
    {
        myAnimFront.Play(animIdle, 0, 0f);
    }

    public void SelectDog()
    {
        uiManager.SelectDog(this.gameObject);
        uiManager.TapMenuShiba(this.gameObject);
    }

    /// <summary>
    /// Returns the front animator to idle after one second; the coroutine ends if the object is
    /// deactivated first.
    /// </summary>
    public void ReturnIdle()
    {
        StartCoroutine(BackToIdleShort());
    }

    IEnumerator BackToIdle()
    {
        yield return new WaitForSeconds(2f);
        myAnimFront.Play(animIdle, 0, 0f);
    }

    IEnumerator BackToIdleShort()
    {
        yield return new WaitForSeconds(1f);
        myAnimFront.Play(animIdle, 0, 0f);
    }
}
