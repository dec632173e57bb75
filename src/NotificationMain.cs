/*
 * Runs the game's notification schedule as a persistent component. On Awake it initializes the
 * base, removes all scheduled notifications and schedules a fresh set. That set is two one-off
 * reminders 7 and 14 days ahead at 17:00 and four weekly repeating reminders on Wednesday, Friday,
 * Saturday and Sunday at 17:00. Ids come from a counter that starts at 0 for each instance, so
 * every launch schedules the same ids again.
 */
using System;
using UnityEngine;
using MIVEFEN.Notifications.Internal;


public class NotificationMain : NotificationsBase<NotificationMain>
{

    private const string iOSAskedForNotifsPrefsKey = "iOSAskedForNotifs";

    /// <summary>
    /// In Init order the ids are 0 and 1 for the one-off reminders and 2 to 5 for the weekly ones.
    /// </summary>
    private int currentNotifId;

    private readonly string AndroidStatusString = "It's been a while";

    private void Awake()
    {
        DontDestroyOnLoad(this);
        // InitInternal runs before RemoveAll and the scheduling calls.
        Init();
    }

    public void Init()
    {
        InitInternal();
        ClearAll();
        AskForNotifs();
    }

    public void ClearAll()
    {
        RemoveAll();
    }

    public bool AskedForNotifs
    {
        // PlayerPrefs gives 0 for a missing key, so this is false until the setter stores 1.
        get { return PlayerPrefs.GetInt(iOSAskedForNotifsPrefsKey) == 1; }
        set { PlayerPrefs.SetInt(iOSAskedForNotifsPrefsKey, value ? 1 : 0); }
    }

    public void AskForNotifs()
    {
        AskedForNotifs = true;
        SetReminderNotifs();
        SetStandardReminderNotifs();
    }

    private void SetReminderNotifs()
    {

        string title = "We haven't seen you for a while.";
        string message = "Stop dreaming start winning!";
        int hourToStartNotif = 17;
        DateTime startTime = DateTime.Now.AddDays(7);
        // Adds 17:00 minus the current time of day, so 09:30 gives +7:30 and 20:00 gives −3:00;
        // either way the result is 17:00 on the day a week ahead.
        startTime = startTime.Add(new TimeSpan(hourToStartNotif, 0, 0) - startTime.TimeOfDay);

        CreateNotification(startTime, title, message);
        CreateNotification(startTime.AddDays(7), title, message);
    }

    private void SetStandardReminderNotifs()
    {
        const int hour = 17;
        string title = "Long time no see!";
        string message = "Play now!";

        DayOfWeek[] weekDays = { DayOfWeek.Wednesday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday };

        foreach (var dayOfWeek in weekDays)
        {
            DateTime newDateTime = NearestDay(dayOfWeek, hour);
            // For example, on a Wednesday at 15:00 the target Wednesday 17:00 is only 2 hours
            // away, so it moves a week later. A time already past today gives a negative span and
            // moves too.
            var timeTillDay = newDateTime - DateTime.Now;
            // 4 hour should be enough
            if (timeTillDay.TotalHours < 4)
            {
                newDateTime = newDateTime.AddDays(7);
            }
            // Post-increment: the current id is used and the counter then advances.
            CreateRepeatingNotification(newDateTime, title, message, currentNotifId++);
        }
    }

    public void CreateNotification(DateTime date, string title, string message)
    {
        CreateNotification(date, title, message, currentNotifId++);
    }

    public void CreateNotification(DateTime date, string title, string message, int id)
    {
        // The repeat interval is 0, with vibration on and no custom sound id.
        Notification notif = new Notification(
            id,
            string.Empty,
            date,
            0L,
            AndroidStatusString,
            title,
            message,
            true,
            null
        );
        SetNotification(notif);
    }

    /// <summary>
    /// The id defaults to 0 when none is given.
    /// </summary>
    private void CreateRepeatingNotification(DateTime date, string title, string message, int id = 0)
    {
        // 604800000 ms is 7 × 24 × 60 × 60 × 1000, one week.
        Notification notif = new Notification(
            id,
            string.Empty,
            date,
            604800000L,
            AndroidStatusString,
            title,
            message,
            true,
            null
        );
        SetNotification(notif);
    }

    private DateTime NearestDay(DayOfWeek dayOfWeek, int hour)
    {
        DateTime now = DateTime.Now;
        // Adding 7 before the modulo keeps the result between 0 and 6; for a Friday (5) and a
        // Wednesday target (3), (3 − 5 + 7) % 7 gives 5 days, and the same day gives 0.
        int daysToAdd = ((int)dayOfWeek - (int)now.DayOfWeek + 7) % 7;
        DateTime nextDate = now.AddDays(daysToAdd);
        // Keeps the date and its Kind, sets the given hour and sets minutes and seconds to zero.
        return new DateTime(nextDate.Year, nextDate.Month, nextDate.Day, hour, 0, 0, nextDate.Kind);
    }
}
