/*
 * Data holder for a notification to schedule; the constructor's timeLeft argument is stored as
 * delayInMinutes.
 */
using UnityEngine;

public class Notification
{
    public int id;
    public string title;
    public string message;
    public int delayInMinutes;
    public int daysToReply;

    public Notification(int id, string title, string message, int timeLeft, int daysToReply)
    {
        this.id = id;
        this.title = title;
        this.message = message;
        this.delayInMinutes = timeLeft;
        this.daysToReply = daysToReply;
    }
}
