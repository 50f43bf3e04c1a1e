/*
 * Notification element scheduled at timeLeft. In debug mode it always returns a Notification with
 * a RandomCustom.Range(2, 6) delay. Otherwise it logs and returns null when the element is
 * disabled or timeLeft is not positive.
 */
using System;
using UnityEngine;

[Serializable]
public class LocalNotificationElementOnTime : LocalNotificationElement
{
    public LocalNotificationElementOnTime(int id) : base(id)
    {
        
    }

    public LocalNotificationElementOnTime(int id, float timeLeft) : base(id)
    {
        this.timeLeft = timeLeft;
    }

    public override Notification Launch(float timeAcumulate = 0.0f)
    {
        if (Singleton<ManagerPushNotifications>.instance.isDebug)
        {
            return new Notification(id, title, message, RandomCustom.Range(2, 6), days);
        }

        if (!mustShow || !enable || timeLeft <= 0.0f) 
        {
            Logger.Log("LocalNotificationsManager","*****> Notificacion no lanzada: " +title +", mustShow: " +mustShow +", enable: " +enable +", timeLeft: " +timeLeft);
            return null;
        }
            

        // When timeLeft exceeds timeAcumulate, the delay is timeLeft/60; otherwise timeAcumulate
        // is used without dividing. For example, 600 against 100 gives 10, while 50 against 100
        // gives 100.
        return new Notification(id, title, message, (timeLeft > timeAcumulate) ? (int)(timeLeft / 60) : (int)timeAcumulate, days);
    }
}
