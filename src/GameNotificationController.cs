/*
 * Shows in-game message notifications one batch at a time. showMessage either starts
 * showMessageCoroutine on pnNotification with a 2-second value, or, while canLaunchNotification is
 * false, pushes the messages onto a stack. Each LoadSavedNotification call pops and shows one
 * stored message. Once the stack is empty, it reopens the gate.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public partial class GameNotificationController : Singleton<GameNotificationController>
{
    /// <summary>
    /// Gate for starting a display. A bool field starts false, so messages are stacked until
    /// LoadSavedNotification first finds the stack empty and sets it to true.
    /// </summary>
    private bool                           canLaunchNotification;
    private GameObject currentUIRoot
    {
        get
        {
            return UIRootController.currentUIRoot;
        }
    }

    public GameObject                      pnNotification;
    /// <summary>
    /// Last in, first out: the most recently pushed message is popped and shown first.
    /// </summary>
    private Stack<MessageNotification>     notificationList = new Stack<MessageNotification>();

    public void showMessage(MessageNotification notification)
    {
        if (canLaunchNotification)
        {
            canLaunchNotification = false;
            StartCoroutine(showMessageCoroutine(new List<MessageNotification> {notification}, 2.0f, pnNotification));
        }
        else
        {
            notificationList.Push(notification);
        }
    }

    public void showMessage(List<MessageNotification> notifications)
    {
        if (canLaunchNotification)
        {
            canLaunchNotification = false;
            StartCoroutine(showMessageCoroutine(notifications, 2.0f, pnNotification));
        }
        else
        {
            // Pushing in list order means the last message of the list is popped first, so a
            // stored batch comes back in reverse.
            foreach (MessageNotification notification in notifications) 
			{ 
				notificationList.Push(notification); 
			}
        }
    }

    private void LoadSavedNotification()
    {
        if (notificationList.Count > 0)
        {
            canLaunchNotification = false;
            MessageNotification notification = notificationList.Pop();
            StartCoroutine(showMessageCoroutine(new List<MessageNotification>() { notification }, 2.0f, pnNotification));
        }
        else 
        { 
            canLaunchNotification = true; 
        }
    }
}
