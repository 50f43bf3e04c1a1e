/*
 * Notification element that fires timeLess before timeLeft runs out. For example, timeLeft 3600
 * and timeLess 600 give 3000, sent as 50 minutes. A difference of zero or less, or a disabled
 * element, returns null.
 */
using System;

[Serializable]
public class LocalNotificationElementExpiredTime : LocalNotificationElement
{
    public float timeLess;

    public LocalNotificationElementExpiredTime(int id, float timeLess) : base(id)
    {
        this.timeLess = timeLess;
    }

    public override Notification Launch(float timeAcumulate = 0.0f)
    {
        if (!mustShow || !enable) {return null;}

        float timeNotification = timeLeft - timeLess;

        if (timeNotification > 0)
        {
            return new Notification(id, title, message, (int)(timeNotification / 60), days);
        }
            
        return null;
    }
}
