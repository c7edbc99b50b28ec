/*
 * Plays the beam-up sequence that sends one dog away. SetInfo must come before enabling, since
 * OnEnable places the effect at the dog's position plus beamOffset. ShibaAnim plays the dog's send
 * animation, waits 0.5 s, plays the teleport sound, waits another 0.5 s and fires the Next
 * trigger. FinishBeam reports the dog to the manager and deactivates this object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SendMissionAnim : MonoBehaviour
{
    public UIManager uiManager;
    Animator myAnim;

    const string trigger = "Next";

    ShibaInteractive shibaMission;
    ShibaStats shibaStats;

    [SerializeField] Vector3 beamOffset = new Vector3(0f, 0f, 0f);

    void Awake()
    {
        myAnim = GetComponent<Animator>();
    }

    public void SetInfo(ShibaInteractive shiba, ShibaStats stats)
    {
        shibaMission = shiba;
        shibaStats = stats;
    }

    private void OnEnable()
    {
        transform.position = shibaMission.transform.position + beamOffset;
    }

    public void FinishPlatform()
    {
        StartCoroutine(ShibaAnim());
    }

    public void DogGone()
    {
        // Hides the dog being sent, while its stats stay held here for FinishBeam.
        shibaMission.gameObject.SetActive(false);
    }

    IEnumerator ShibaAnim()
    {
        shibaMission.PlayMissionSendAnim();
        yield return new WaitForSeconds(0.5f);
        MusicManager.Instance.PlayTeleport();
        yield return new WaitForSeconds(0.5f);
        myAnim.SetTrigger(trigger);
    }

    public void FinishBeam()
    {
        uiManager.FinishAnimMission(shibaStats, shibaMission);
        gameObject.SetActive(false);
    }

    void Update()
    {
        // Sets the manager's busy flag every frame while active, so a clear from elsewhere lasts
        // at most one frame.
        uiManager.isBusy = true;
    }

    public void PlayBeamSound()
    {
        MusicManager.Instance.PlayBeamC();
    }
}
