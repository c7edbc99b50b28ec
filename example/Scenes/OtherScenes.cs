using UnityEngine;
using B = Example.Build;

namespace Example
{
    /// <summary>
    /// "TrainingRoom" and "ControlRoom": the first commit has no flow for them, so each holds only
    /// the scene's UI (its menu leads back to the Barracks) and its name.
    /// </summary>
    public static class OtherScenes
    {
        public static void BuildTrainingRoom()
        {
            Room("Training Room");
        }

        public static void BuildControlRoom()
        {
            Room("Control Room");
        }

        static void Room(string title)
        {
            BarracksScene.BuildUi(false);
            B.Label("RoomTitle", B.Canvas("RoomCanvas").transform, title);
            PersistentScene.Build();
        }
    }
}
