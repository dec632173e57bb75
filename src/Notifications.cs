/*
 * Schedules four weekly reminders at 17:00 on Wednesday, Friday, Saturday and Sunday through
 * NotificationsAndroid. Set runs Init first, then gives each weekday its own id from 0 to 3.
 */
using UnityEngine;
using System;


public static class Notifications
{
    
    private static readonly int targetHour = 17;

    private static readonly string defaultTitle  =  "Practice Field Goal Skills";
    private static readonly string defaultMessage = "Kicker Career Awaits!";


    public static void Init(){
                NotificationsAndroid.Init();
                NotificationsAndroid.ClearAll(true); 
        }

    public static void Set(){
         // Init calls ClearAll before the four notifications are scheduled again.
         Init();
        
         CreateNotificationNextWeekday(DayOfWeek.Wednesday,targetHour,0);
         CreateNotificationNextWeekday(DayOfWeek.Friday   ,targetHour,1);
         CreateNotificationNextWeekday(DayOfWeek.Saturday ,targetHour,2);
         CreateNotificationNextWeekday(DayOfWeek.Sunday   ,targetHour,3);
    }



    static void CreateNotificationNextWeekday(DayOfWeek day, int hour, int id = 0){
        
        DateTime nearestDate = NearestDay(day,hour);

        // If today is the target day after 17:00, the gap is negative; that case and any gap under
        // 12 hours move the date one week later.
        if ((nearestDate - DateTime.Now).TotalHours < 12){
            nearestDate = nearestDate.AddDays(7);
        }

        CreateNotification(nearestDate,defaultTitle,defaultMessage,id);
    }



    static void CreateNotification(DateTime date, string title, string message,int id = 0){
            NotificationsAndroid.SetRepeatingNotification(id,
                            date,
                            604800000,
                            "Season Starts Soon!",
                            title,
                            message);
    }


    static DateTime NearestDay(DayOfWeek dayOfWeek, int hour){
        DateTime today = DateTime.Now;
        // Adding 7 keeps the difference non-negative, so Friday (5) to Wednesday (3) gives (3 - 5
        // + 7) % 7 = 5 days, and the same day gives 0.
        int daysTillTarget = ((int) dayOfWeek - (int) today.DayOfWeek + 7) % 7;
        DateTime first = today.AddDays(daysTillTarget);
        return new DateTime(first.Year,first.Month,first.Day, hour, 0, 0, 0, first.Kind);
    }
}
