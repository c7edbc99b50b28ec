// Stand-in for VoxelBusters' local notifications (VoxelBusters.NativePlugins; the plugin is not
// here): scheduled notifications are printed.
using System;
using UnityEngine;

namespace VoxelBusters.NativePlugins
{
    public enum eNotificationRepeatInterval
    {
        NONE
    }

    public class CrossPlatformNotification
    {
        public string AlertBody { get; set; }
        public DateTime FireDate { get; set; }
        public eNotificationRepeatInterval RepeatInterval { get; set; }
        public string SoundName { get; set; }
        public AndroidSpecificProperties AndroidProperties { get; set; }

        public class AndroidSpecificProperties
        {
            public string ContentTitle { get; set; }
            public string TickerText { get; set; }
            public int BadgeCount { get; set; }
            public string LargeIcon { get; set; }
        }
    }

    public class NotificationService
    {
        private int lastId;

        /// <summary>
        /// Returns the notification's id.
        /// </summary>
        public string ScheduleLocalNotification(CrossPlatformNotification notification)
        {
            string title = notification.AndroidProperties != null ? notification.AndroidProperties.ContentTitle : "";
            Debug.Log("[NativePlugins] notification scheduled for " + notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss")
                + ": " + title + " - " + notification.AlertBody);
            return (++lastId).ToString();
        }

        /// <summary>
        /// Clearing and cancelling only print a line here. The plugin removes the notifications
        /// already shown and cancels the scheduled ones.
        /// </summary>
        public void ClearNotifications()
        {
            Debug.Log("[NativePlugins] notifications cleared");
        }

        public void CancelAllLocalNotification()
        {
            Debug.Log("[NativePlugins] local notifications cancelled");
        }
    }
}
