/*
 * Base for scheduled local notifications. The constructor stores the id, looks up a localized
 * title and message through ManagerLanguage by matching the id against the DataNotifications
 * constants, and marks the element enabled and to be shown. Subclasses decide in Launch whether
 * and when to build a Notification from these fields, and return null when nothing is to be
 * scheduled.
 */
using System;
using UnityEngine;

[Serializable]
public abstract class LocalNotificationElement
{
    public bool enable;
    /// <summary>
    /// Set true by the constructor; both subclasses' Launch return null when this or enable is
    /// false, except in debug mode for the on-time element.
    /// </summary>
    public bool mustShow;
    /// <summary>
    /// Subclasses divide this by 60 to get the delay passed to Notification; it stays 0 unless a
    /// subclass or caller sets it.
    /// </summary>
    public float timeLeft;
    public int priority;
    public int id;
    public string title;
    public string message;
    /// <summary>
    /// Passed unchanged to Notification as daysToReply.
    /// </summary>
    public int days;

    public LocalNotificationElement(int id)
    {
        this.id = id;
        // Texts are loaded before the flags are set, so ManagerLanguage must be ready whenever any
        // element is constructed.
        LoadProperties(id);
        mustShow = true;
        enable = true;
    }

    public abstract Notification Launch(float timeAcumulate = 0.0f);

    /// <summary>
    /// Each of the nine DataNotifications ids reads a title key and the same key with a _MSG
    /// suffix. For example, 204 reads REMEMBER_10_DAYS_NOT_PLAYING and
    /// REMEMBER_10_DAYS_NOT_PLAYING_MSG, while an id such as 300 matches no case and gets the
    /// NOTIFICATION_DEFAULT pair.
    /// </summary>
    private void LoadProperties(int id)
    {
        switch (id)
        {
            case DataNotifications.ID_ACHIEVMENT_READY_TO_CLAIM:
                title = Singleton<ManagerLanguage>.instance.GetText("ACHIEVMENT_READY_TO_CLAIM");
                message = Singleton<ManagerLanguage>.instance.GetText("ACHIEVMENT_READY_TO_CLAIM_MSG");
                break;
            case DataNotifications.ID_DAILY_MISSION_READY_TO_CLAIM:
                title = Singleton<ManagerLanguage>.instance.GetText("DAILY_MISSION_READY_TO_CLAIM");
                message = Singleton<ManagerLanguage>.instance.GetText("DAILY_MISSION_READY_TO_CLAIM_MSG");
                break;
            case DataNotifications.ID_DAILY_GIFT_AVAILABLE:
                title = Singleton<ManagerLanguage>.instance.GetText("DAILY_GIFT_AVAILABLE");
                message = Singleton<ManagerLanguage>.instance.GetText("DAILY_GIFT_AVAILABLE_MSG");
                break;
            case DataNotifications.ID_DAILY_GIFT_READY_TO_CLAIM:
                title = Singleton<ManagerLanguage>.instance.GetText("DAILY_GIFT_READY_TO_CLAIM");
                message = Singleton<ManagerLanguage>.instance.GetText("DAILY_GIFT_READY_TO_CLAIM_MSG");
                break;
            case DataNotifications.ID_REMEMBER_PLAY_TUESDAY:
                title = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_TUESDAY");
                message = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_TUESDAY_MSG");
                break;
            case DataNotifications.ID_REMEMBER_PLAY_THURSDAY:
                title = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_THURSDAY");
                message = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_THURSDAY_MSG");
                break;
            case DataNotifications.ID_REMEMBER_PLAY_SATURDAY:
                title = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_SATURDAY");
                message = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_SATURDAY_MSG");
                break;
            case DataNotifications.ID_REMEMBER_PLAY_SUNDAY:
                title = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_SUNDAY");
                message = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_PLAY_SUNDAY_MSG");
                break;
            case DataNotifications.ID_10_DAYS_NOT_PLAYING:
                title = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_10_DAYS_NOT_PLAYING");
                message = Singleton<ManagerLanguage>.instance.GetText("REMEMBER_10_DAYS_NOT_PLAYING_MSG");
                break;
            default:
                title = Singleton<ManagerLanguage>.instance.GetText("NOTIFICATION_DEFAULT");
                message = Singleton<ManagerLanguage>.instance.GetText("NOTIFICATION_DEFAULT_MSG");
                break;

        }
    }
}
