using UnityEngine;
using System;
using VoxelBusters.NativePlugins;

/// <summary>
/// Manager encargado de las notificaciones nativas del juego para iOS y android
/// </summary>
public class NotificationManager : MonoBehaviour
{
    public Sprite largeIcon;
    public void Init()
    {
        // Registering only resets the app icon badge to 0.
        RegisterNotificationTypes();
    }

    public void RegisterNotificationTypes()
    {
        NPBinding.Utility.SetApplicationIconBadgeNumber(0);
    }

    public void UnRegisterFromNotifications()
    {
    }


    /// <summary>
    /// Crear notifcicaion desde el momento actual
    /// </summary>
    /// <param name="secondsToWait"></param>
    /// <param name="message"></param>
    /// <param name="title"></param>
    public void CreateNotification(int secondsToWait, string message, string title)
    {
        // The delay counts from the device's local time. For example, 3600 fires one hour from
        // now. An empty sound name means the default sound is always used.
        CreateNotification(DateTime.Now.AddSeconds(secondsToWait), message, title,"");
    }

    /// <summary>
    /// Crear una notificacion para una fecha dada
    /// </summary>
    /// <param name="returnTime">Fecha de la notificacion</param>
    /// <param name="message"></param>
    /// <param name="title"></param>
    /// <param name="soundName"></param>
    private void CreateNotification(DateTime returnTime, string message, string title, string soundName = "")
    {
        if(string.IsNullOrEmpty(message))
        {
            // An empty message is replaced with filler text, so the alert body is never empty.
            message = "ti tiri tiri ti ri... umh!";
        }

        // Flag de notificaciones lockeado
        if (PlayerPrefs.HasKey("NOTIFLOCK") && PlayerPrefs.GetInt("NOTIFLOCK") == 1)
        {
            // When the NOTIFLOCK preference is 1, nothing is scheduled at all.
            return;
        }

        // Tiempo de notificacion vencido - intentar en el pasado
        if (DateTime.Now > returnTime)
        {
            // A fire time already in the past is dropped without notice.
            return;
        }

        CrossPlatformNotification l_Notification = new CrossPlatformNotification();
        CrossPlatformNotification.AndroidSpecificProperties l_AndroidProperties = new CrossPlatformNotification.AndroidSpecificProperties();

        l_AndroidProperties.ContentTitle = title;    //titulo para barra superior
        l_AndroidProperties.TickerText =  "Shiba Force" ;
        // Sets the badge to 1 rather than adding to it.
        l_AndroidProperties.BadgeCount = 1;
        l_AndroidProperties.LargeIcon = "LargeIcon.png";
        
        l_Notification.AndroidProperties = l_AndroidProperties;
        l_Notification.AlertBody = message;
        l_Notification.FireDate = returnTime;
        l_Notification.SoundName = (string.IsNullOrEmpty(soundName))?"TaikoNotification.mp3": soundName;


            // One-shot: the notification never repeats.
            l_Notification.RepeatInterval = eNotificationRepeatInterval.NONE;

        NPBinding.NotificationService.ScheduleLocalNotification(l_Notification);
    }



    /// <summary>
    /// Cancelar las notificaciones locales
    /// </summary>
    public void CancelNotifications()
    {
        // Clears notifications already shown and cancels every pending local one.
        NPBinding.NotificationService.ClearNotifications();
        NPBinding.NotificationService.CancelAllLocalNotification();
    }
}
