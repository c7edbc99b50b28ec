// Stand-in for VoxelBusters' native plugins entry point (VoxelBusters.NativePlugins.NPBinding; the
// plugin is not here): the device services the game asks for, each printing what it is asked.
namespace VoxelBusters.NativePlugins
{
    public static class NPBinding
    {
        private static readonly Utility utility = new Utility();
        private static readonly NotificationService notificationService = new NotificationService();
        private static readonly UI ui = new UI();
        private static readonly Sharing sharing = new Sharing();
        private static readonly GameServices gameServices = new GameServices();

        public static Utility Utility
        {
            get { return utility; }
        }

        public static NotificationService NotificationService
        {
            get { return notificationService; }
        }

        public static UI UI
        {
            get { return ui; }
        }

        public static Sharing Sharing
        {
            get { return sharing; }
        }

        public static GameServices GameServices
        {
            get { return gameServices; }
        }
    }
}
