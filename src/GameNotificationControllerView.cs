using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The showing half of GameNotificationController: the popup that carries the messages.
/// </summary>
public partial class GameNotificationController
{
    /// <summary>
    /// Nothing is shown before Start; from then on messages go out as they come.
    /// </summary>
    void Start()
    {
        LoadSavedNotification();
    }

    /// <summary>
    /// Adds the popup under the current UI root, shows each message in it (its first label takes
    /// the title, its first sprite the icon) for the given seconds, removes it and then goes on
    /// with the queued messages.
    /// </summary>
    private IEnumerator showMessageCoroutine(List<MessageNotification> notifications, float seconds, GameObject prefab)
    {
        GameObject popup = NGUITools.AddChild(currentUIRoot, prefab);
        UILabel lblTitle = popup.GetComponentInChildren<UILabel>();
        UISprite spIcon = popup.GetComponentInChildren<UISprite>();
        foreach (MessageNotification notification in notifications)
        {
            lblTitle.text = Singleton<ManagerLanguage>.instance.GetText(notification.id);
            spIcon.spriteName = notification.icon;
            yield return new WaitForSeconds(seconds);
        }
        Destroy(popup);
        LoadSavedNotification();
    }
}
