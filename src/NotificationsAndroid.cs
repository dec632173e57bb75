/*
 * Static wrapper over a Java notification plugin class reached through AndroidJavaClass. Each
 * method forwards to a static Java method by name and passes fire times as milliseconds since the
 * epoch. Init must run first, since every other call uses pluginClass, which is null until then.
 * The overloads differ only in which texts, repeat interval, string id, vibrate and sound settings
 * they send. The Java side picks among methods of the same name by argument list.
 */
using UnityEngine;
using System;

public static class NotificationsAndroid
{
    static AndroidJavaClass pluginClass;
    /// <summary>
    /// Shifts 1970-01-01 by the device's UTC offset, captured once when the class is first used.
    /// Subtracting it from a local timeToFire then gives Unix milliseconds. Example: at UTC+2, a
    /// local 1970-01-01 02:00 maps to 0.
    /// </summary>
    static DateTime localEpoch = new DateTime(1970, 1, 1).AddHours((DateTime.Now - DateTime.UtcNow).TotalHours);

    public static void Init()
    {
        pluginClass = new AndroidJavaClass("com.tb.notification.NotificationUnityPlugin");

        pluginClass.CallStatic("_init");       
    }

    public static int GetCurrNum()
    {
        return pluginClass.CallStatic<int>("_getCurrNum");
    }

    public static void SetDefaultStrings()
    {
        pluginClass.CallStatic("_setDefaultStrings");
    }

    public static void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat)
    {
        pluginClass.CallStatic("_scheduleRepeatingNotification", id, GetMillisFromDate(timeToFire), millisToRepeat);
    }

    public static void SetRepeatingNotification(int id, DateTime timeToFire, long millisToRepeat, string status, string title, string content)
    {
        pluginClass.CallStatic("_scheduleRepeatingNotification", id, GetMillisFromDate(timeToFire), millisToRepeat, status, title, content);
    }

    public static void SetNotification(int id, DateTime timeToFire)
    {
        pluginClass.CallStatic("_scheduleNotification", id, GetMillisFromDate(timeToFire));
    }

    public static void SetNotification(int id, DateTime timeToFire, string status, string title, string content)
    {
        pluginClass.CallStatic("_scheduleNotification", id, GetMillisFromDate(timeToFire), status, title, content);
    }

    public static void SetNotification(string id, DateTime timeToFire, string status, string title, string content)
    {
        pluginClass.CallStatic("_scheduleNotification", id, GetMillisFromDate(timeToFire), status, title, content);
    }

    public static void SetNotification(int id, string idString, DateTime timeToFire, long millisToRepeat, string status, string title, string content, bool vibrate, string customSoundId)
    {
        // A positive millisToRepeat selects the repeating Java method; zero or negative schedules
        // a single notification.
        if (millisToRepeat > 0)
            pluginClass.CallStatic("_scheduleRepeatingNotification", id, idString, GetMillisFromDate(timeToFire), millisToRepeat, status, title, content, vibrate, customSoundId);
        else
            pluginClass.CallStatic("_scheduleNotification", id, idString, GetMillisFromDate(timeToFire), status, title, content, vibrate, customSoundId);
    }

    /// <summary>
    /// The weekday overloads pass day, hour and minute unchanged for the Java side to turn into a
    /// time.
    /// </summary>
    public static void SetNotification(int id, int dayOfWeek, int hour, int minute)
    {
        pluginClass.CallStatic("_scheduleNotification", id, dayOfWeek, hour, minute);
    }

    public static void SetNotification(int id, int dayOfWeek, int hour, int minute, string status, string title, string content)
    {
        pluginClass.CallStatic("_scheduleNotification", id, dayOfWeek, hour, minute, status, title, content);
    }

    public static void Clear(int id)
    {
        pluginClass.CallStatic("_clear", id);
    }

    /// <summary>
    /// Issues one Clear call per id in order; an empty array does nothing.
    /// </summary>
    public static void Remove(int[] ids)
    {
        foreach (int id in ids)
            Clear(id);
    }

    /// <summary>
    /// ClearFew and ClearAll call the same Java name and are told apart by whether a count is
    /// passed.
    /// </summary>
    public static void ClearFew(int count, bool clearExisting = true)
    {
        pluginClass.CallStatic("_clearAll", count, clearExisting);
    }

    public static void ClearAll(bool clearExisting = true)
    {
        pluginClass.CallStatic("_clearAll", clearExisting);
    }    

    public static void RemoveAll(bool clearExisting = true)
    {
        ClearAll(clearExisting);
    }

    /// <summary>
    /// The cast drops fractional milliseconds; dates before the epoch give negative values.
    /// </summary>
    private static long GetMillisFromDate(DateTime date)
    {
        return (long)((date - localEpoch).TotalMilliseconds);
    }    
}
