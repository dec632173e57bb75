/*
 * Contract for scheduling and cancelling notifications: each is set for a DateTime under an int or
 * string id, once or repeating every given number of milliseconds, with or without status, title
 * and content text.
 */
using System;

namespace MIVEFEN.Notifications.Internal
{
    public interface INotificationSetter
    {
        void Init();
        int GetCurrentStartNotifId();
        void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat);
        void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content);
        void SetNotification(int id, DateTime timeToFire);
        void SetNotification(int id, DateTime timeToFire, string status, string title, string content);
        void SetNotification(string id, DateTime timeToFire, string status, string title, string content);
        void Remove(int[] id);
        void RemoveAll(bool clearExisting = true);
        void SetTileNotificationWP8(string id, DateTime dateTime);
        void SetNotification(Notification notification);
    }
}
