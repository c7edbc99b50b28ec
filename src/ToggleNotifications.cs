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
        if(PlayerPrefs.HasKey("NotifcationsRegistered"))
        {
            _toggleBox.isOn = (PlayerPrefs.GetInt("NotifcationsRegistered") == 0) ? true : false;
        }
        else
        {
            _toggleBox.isOn = false;
        }
    }

    private void OnToggleChange(bool value)
    {
    }
}
