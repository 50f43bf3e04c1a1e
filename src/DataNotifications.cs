using UnityEngine;

public class DataNotifications
{
    # if UNITY_ANDROID
    public const string ICON_NOTIFICATION_SMALL = "ic_notification";
    public const string ICON_NOTIFICATION_LARGE = "ic_notification_large";
    public const string SOUND_NOTIFICATION = "";
    public const bool VIBRATE = true;
    #endif

    public const int ID_REMEMBER_PLAY_TUESDAY = 100;
    public const int ID_REMEMBER_PLAY_THURSDAY = 101;
    public const int ID_REMEMBER_PLAY_SATURDAY = 102;
    public const int ID_REMEMBER_PLAY_SUNDAY = 103;

    public const int ID_DAILY_GIFT_AVAILABLE = 200;
    public const int ID_DAILY_GIFT_READY_TO_CLAIM = 201;
    public const int ID_DAILY_MISSION_READY_TO_CLAIM = 202;
    public const int ID_ACHIEVMENT_READY_TO_CLAIM = 203;
    public const int ID_10_DAYS_NOT_PLAYING = 204;

    public const int HOUR_DEFAULT_REMEMBER_WEEKEND = 18;
    public const int HOUR_DEFAULT_REMEMBER_WEEK = 22;
    public const int HOUR_DEFAULT_FIRST = 9;
    public const int MINUTE_DEFAULT = 0;
    public const int SECONDS_DEFAULT = 0;
}
