/*
 * Plays paw sound clips from the set chosen by SetDigClips or SetTapClips, switching between two
 * AudioSources on the same object.
 */
using UnityEngine;

public class Paws : MonoBehaviour
{
    Animator myAnim;

    AudioSource myAudioA;
    AudioSource myAudioB;

    [SerializeField] AudioClip[] digClips;
    [SerializeField] AudioClip[] tapClips;

    AudioClip[] currentClips;

    private void Start()
    {
        myAnim = GetComponent<Animator>();
        // The object needs at least two AudioSource components; the first two are used.
        myAudioA = GetComponents<AudioSource>()[0];
        myAudioB = GetComponents<AudioSource>()[1];
    }

    public void FinishAnim()
    {
        myAnim.enabled = false;
    }


    void PlayAudioInSource(AudioClip _clip, AudioSource _source)
    {
        if (_source.isPlaying)
        {
            _source.Stop();
        }

        _source.clip = _clip;
        _source.Play();
    }

    void PlayDig(int _clipIndex)
    {
        // The index is clamped to the current clip array: with 3 clips, 7 becomes 2 and -1 becomes
        // 0.
        if (_clipIndex > currentClips.Length - 1)
        {
            _clipIndex = currentClips.Length - 1;
        }else if(_clipIndex < 0)
        {
            _clipIndex = 0;
        }

        // Odd indices play on source A and even indices on source B, so consecutive clips do not
        // cut each other off.
        AudioSource audioSource = (_clipIndex % 2 == 1) ? myAudioA : myAudioB;

        // currentClips must be set by SetDigClips or SetTapClips before this runs.
        PlayAudioInSource(currentClips[_clipIndex], audioSource);
    }


    public void SetDigClips()
    {
        currentClips = digClips;
    }

    public void SetTapClips()
    {
        currentClips = tapClips;
    }


}
