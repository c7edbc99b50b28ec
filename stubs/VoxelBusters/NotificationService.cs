// Stand-in for VoxelBusters' local notifications (VoxelBusters.NativePlugins; the plugin is not
// here): scheduled notifications are printed and kept in a list until cancelled.
using System;
using System.Collections.Generic;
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
        private readonly List<CrossPlatformNotification> scheduled = new List<CrossPlatformNotification>();
        private int lastId;

        /// <summary>
        /// Stand-in only (for tests): the notifications scheduled and not cancelled.
        /// </summary>
        public IList<CrossPlatformNotification> ScheduledNotifications
        {
            get { return scheduled.AsReadOnly(); }
        }

        /// <summary>
        /// Returns the notification's id.
        /// </summary>
        public string ScheduleLocalNotification(CrossPlatformNotification notification)
        {
            scheduled.Add(notification);
            string title = notification.AndroidProperties != null ? notification.AndroidProperties.ContentTitle : "";
            Debug.Log("[NativePlugins] notification scheduled for " + notification.FireDate.ToString("yyyy-MM-dd HH:mm:ss")
                + ": " + title + " - " + notification.AlertBody);
            return (++lastId).ToString();
        }

        public void ClearNotifications()
        {
            Debug.Log("[NativePlugins] notifications cleared");
        }

        public void CancelAllLocalNotification()
        {
            scheduled.Clear();
            Debug.Log("[NativePlugins] local notifications cancelled");
        }
    }
}
