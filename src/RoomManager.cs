using UnityEngine;

public class RoomManager : MonoBehaviour
{
    public Room[] rooms;

    /// <summary>
    /// Gives each room its dogs again from the shared list.
    /// </summary>
    public void AssignRoomShibas()
    {
        foreach (Room room in rooms)
        {
            room.UpdateLocalShibas();
        }
    }
}
