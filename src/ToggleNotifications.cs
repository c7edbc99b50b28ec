/*
 * Keeps a toggle in step with the saved NOTIFLOCK value, which stores the inverse of the toggle: 0
 * when on, 1 when off.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleNotifications : MonoBehaviour
{
    private Toggle _toggleBox;

    private void Awake()
    {
        _toggleBox = GetComponent<Toggle>();
        _toggleBox.onValueChanged.AddListener(OnToggleChange);
    }

    private void OnEnable()
    {
        if(PlayerPrefs.HasKey("NOTIFLOCK"))
        {
            _toggleBox.isOn = (PlayerPrefs.GetInt("NOTIFLOCK") == 0) ? true : false;
        }
        else
        {
            // With no saved key the toggle starts off; if isOn changes, the listener then stores
            // 1.
            _toggleBox.isOn = false;
        }
    }

    private void OnToggleChange(bool value)
    {
        PlayerPrefs.SetInt("NOTIFLOCK", value ? 0 : 1);
    }
}
