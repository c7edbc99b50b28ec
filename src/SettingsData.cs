/*
 * Asset holding notification, audio level and language settings that the settings serializer saves
 * and loads.
 */
using UnityEngine;

[CreateAssetMenu(menuName = "Settings")]
public class SettingsData : ScriptableObject
{
    public bool showNotifications = false;

    public float audio = 1f;

    public SystemLanguage languageSelected = SystemLanguage.English;
}
