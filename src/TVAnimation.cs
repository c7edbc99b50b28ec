using UnityEngine;

public class TVAnimation : MonoBehaviour
{
    [SerializeField] TV_AdManager tvManager;

    /// <summary>
    /// Raised by UIManager.ShowShibas; starts empty so it can be invoked with no TV listening.
    /// </summary>
    public static System.Action E_UpdateTV = delegate { };

    void OnEnable()
    {
        E_UpdateTV += UpdateTV;
    }

    void OnDisable()
    {
        E_UpdateTV -= UpdateTV;
    }

    void UpdateTV()
    {
        tvManager.UpdateTVADs();
    }
}
