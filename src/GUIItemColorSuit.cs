/*
 * Tints the sprite and/or label on the same GameObject with the current suit's colour each time it
 * is enabled; either component may be absent.
 */
using UnityEngine;

public class GUIItemColorSuit : MonoBehaviour {

    UISprite spIcon;
    UILabel lblText;

    void Awake()
    {
        spIcon = GetComponent<UISprite>();
        lblText = GetComponent<UILabel>();
    }

    void OnEnable()
    {
        if (spIcon != null)
        {
            spIcon.color = Singleton<ManagerSuit>.instance.currentSuit.color;
        }
        if (lblText != null)
        {
            lblText.color = Singleton<ManagerSuit>.instance.currentSuit.color;
        }
    }
}
