/*
 * Schedules device notifications through a setter interface with two implementations. The Android
 * setter forwards each call to the static NotificationsAndroid class. The iOS setter has empty
 * methods and fixed return values. NotificationsBase<T> is an abstract MonoBehaviour that owns one
 * setter and exposes protected wrappers to subclasses such as NotificationMain. Its setter field
 * is always created as the Android setter, so every wrapper call reaches NotificationsAndroid.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace MIVEFEN.Notifications.Internal
{
    /// <summary>
    /// Holds no state of its own; each member passes its arguments unchanged to the matching
    /// NotificationsAndroid call.
    /// </summary>
    public class NotificationSetterAndroid : INotificationSetter
    {
        public void Init()
        {
            NotificationsAndroid.Init();
        }

        public int GetCurrentStartNotifId()
        {
            return NotificationsAndroid.GetCurrNum();
        }

        /// <summary>
        /// Formats the int id as decimal text, so an id of 42 gives "42".
        /// </summary>
        public string GetCurrentStartNotifIdString()
        {
            return GetCurrentStartNotifId().ToString();
        }

        public void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat)
        {
            NotificationsAndroid.SetRepeatingNotification(id, timeToFire, millisToRepeat);
        }

        public void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content)
        {
            NotificationsAndroid.SetRepeatingNotification(id, timeToFire, millisToRepeat, status, title, content);
        }

        public void SetNotification(int id, DateTime timeToFire)
        {
            NotificationsAndroid.SetNotification(id, timeToFire);
        }

        public void SetNotification(int id, DateTime timeToFire, string status, string title, string content)
        {
            NotificationsAndroid.SetNotification(id, timeToFire, status, title, content);
        }

        /// <summary>
        /// The string id is handed to NotificationsAndroid's string overload as it is and is not
        /// converted to an int.
        /// </summary>
        public void SetNotification(string id, DateTime timeToFire, string status, string title, string content)
        {
            NotificationsAndroid.SetNotification(id, timeToFire, status, title, content);
        }

        public void Remove(int[] id)
        {
            NotificationsAndroid.Remove(id);
        }

        public void RemoveAll(bool clearExisting = true)
        {
            NotificationsAndroid.RemoveAll(clearExisting);
        }

        /// <summary>
        /// Does nothing on this setter, so callers can make the shared interface call without
        /// checking the platform.
        /// </summary>
        public void SetTileNotificationWP8(string id, DateTime dateTime)
        {
            // Intentionally not implemented
        }

        /// <summary>
        /// Spreads the Notification's fields into positional arguments, so any field added to
        /// Notification also needs an argument added here.
        /// </summary>
        public void SetNotification(Notification notification)
        {
            NotificationsAndroid.SetNotification(
                notification.Id,
                notification.IdString,
                notification.TimeToFire,
                notification.MillisToRepeat,
                notification.Status,
                notification.Title,
                notification.Content,
                notification.Vibrate,
                notification.CustomSoundId
            );
        }
    }

    /// <summary>
    /// Every method is empty. GetCurrentStartNotifId returns -1, and the string form returns an
    /// empty string rather than "-1".
    /// </summary>
    public class NotificationSetterIos : INotificationSetter
    {
        public void Init()
        {
        }

        public int GetCurrentStartNotifId()
        {
            return -1;
        }

        public string GetCurrentStartNotifIdString()
        {
            return string.Empty;
        }


        public void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat)
        {
        }

        public void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content)
        {
        }

        public void SetNotification(int id, DateTime timeToFire)
        {
        }

        public void SetNotification(int id, DateTime timeToFire, string status, string title, string content)
        {
        }

        public void SetNotification(string id, DateTime timeToFire, string status, string title, string content)
        {
        }

        public void Remove(int[] id)
        {
        }

        public void RemoveAll(bool clearExisting = true)
        {
            // Intentionally not implemented
        }

        public void SetTileNotificationWP8(string id, DateTime dateTime)
        {
        }

        public void SetNotification(Notification notification)
        {
        }
    }

    /// <summary>
    /// The self-referencing constraint ties T to the deriving class, as in NotificationMain :
    /// NotificationsBase&lt;NotificationMain&gt;; none of the members shown here use T.
    /// </summary>
    public abstract class NotificationsBase<T> : MonoBehaviour where T : NotificationsBase<T>
    {
        private static string logTag = "[NotificationsBase] ";

        /// <summary>
        /// Created once with the instance and never reassigned in this class, so all wrappers below
        /// use the Android setter.
        /// </summary>
        private INotificationSetter notif = new NotificationSetterAndroid();

        protected void InitInternal()
        {
            notif.Init();
        }

        protected int GetCurrentStartNotifId()
        {
            return notif.GetCurrentStartNotifId();
        }

        /// <summary>
        /// Formats the int id here instead of calling the setter's string method, so the result is
        /// always the number's text.
        /// </summary>
        protected string GetCurrentStartNotifIdString()
        {
            return GetCurrentStartNotifId().ToString();
        }

        protected void SetNotification(Notification notification)
        {
            notif.SetNotification(notification);
        }

        /// <summary>
        /// This and the other obsolete overloads take separate arguments;
        /// SetNotification(Notification) carries the same data plus vibrate and sound settings.
        /// </summary>
        [Obsolete]
        protected void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat)
        {
            notif.SetRepeatingNotification(id, timeToFire, millisToRepeat);
        }

        [Obsolete]
        protected void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content)
        {
            notif.SetRepeatingNotification(id, timeToFire, millisToRepeat, status, title, content);
        }

        [Obsolete]
        protected void SetNotification(int id, DateTime timeToFire)
        {
            notif.SetNotification(id, timeToFire);
        }

        [Obsolete]
        protected void SetNotification(int id, DateTime timeToFire, string status, string title, string content)
        {
            notif.SetNotification(id, timeToFire, status, title, content);
        }

        [Obsolete]
        protected void SetNotification(string id, DateTime timeToFire, string status, string title, string content)
        {
            notif.SetNotification(id, timeToFire, status, title, content);
        }

        protected void Remove(int[] id)
        {
            notif.Remove(id);
        }

        protected void RemoveAll(bool clearExisting = true)
        {
            // clearExisting is passed through unchanged; what it does is decided by the setter.
            notif.RemoveAll(clearExisting);
        }

        protected void SetTileNotificationWP8(string id, DateTime dateTime)
        {
            notif.SetTileNotificationWP8(id, dateTime);
        }
    }
}
