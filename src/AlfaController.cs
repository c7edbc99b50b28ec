using UnityEngine;

public class AlfaController : MonoBehaviour
{
    /// <summary>
    /// Raised by UIManager.ShowShibas; starts empty so it can be invoked with no listener.
    /// </summary>
    public static System.Action E_UpdateAlfa = delegate { };
}
