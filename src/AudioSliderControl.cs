/*
 * Ties a UI slider to one audio channel's volume. Start restores the level saved in PlayerPrefs
 * under the channel's string key, or stores zero when none exists. Each slider change applies the
 * new value to the audio manager at once. Releasing the pointer saves the current value, so the
 * stored level only changes when a drag ends.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using RensaVia.AudioManagement;

/// <summary>
/// Called from the hierarchy to turn the volume up and down.
/// </summary>
public class AudioSliderControl : MonoBehaviour, IPointerUpHandler
{
    [SerializeField] private ACollectionGroup _audioChannel = ACollectionGroup.MUSIC;
    [SerializeField][Range(0f, 0.5f)]private float fadeTime;

    private UnityEngine.UI.Slider _slider;
    private void Start()
    {
        _slider = GetComponent<UnityEngine.UI.Slider>();
        if(_slider != null)
        {
            _slider.onValueChanged.AddListener(OnSlideValueChange);
        }
        
        if(PlayerPrefs.HasKey(_audioChannel.ToFString()))
        {
            float value = PlayerPrefs.GetFloat(_audioChannel.ToFString());
            _slider.value = value;
            Hyper.AudioManager.SetVolumeLevelForTrack(_audioChannel, value, 0f);
        }
        else
        {
            _slider.value = 0f;
            PlayerPrefs.SetFloat(_audioChannel.ToFString(), _slider.value);
        }
    }

    private void OnSlideValueChange(float value)
    {
        Hyper.AudioManager.SetVolumeLevelForTrack(_audioChannel, value, 0f);
    }

    public void OnPointerUp(PointerEventData eventData)
    {
        if(_slider != null)
        {
            // Saving here, rather than in OnSlideValueChange, writes PlayerPrefs once per drag
            // instead of on every value step.
            PlayerPrefs.SetFloat(_audioChannel.ToFString(), _slider.value);
        }
    }
}
