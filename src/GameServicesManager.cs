using UnityEngine;
using VoxelBusters.NativePlugins;

/// <summary>
/// Signs the local player in to the platform's game services and prints the answer.
/// </summary>
public class GameServicesManager : MonoBehaviour
{
    public void InitServices()
    {
        if (!NPBinding.GameServices.IsAvailable())
        {
            Debug.Log("Game services are not available");
            return;
        }

        NPBinding.GameServices.LocalUser.Authenticate((success, error) =>
        {
            if (success)
                Debug.Log("Game services signed in: " + NPBinding.GameServices.LocalUser.Name);
            else
                Debug.Log("Game services sign-in failed: " + error);
        });
    }
}
