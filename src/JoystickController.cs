using UnityEngine;

/// <summary>
/// Virtual pad drawn by the GUITexture on this object. A touch that begins on the pad is followed
/// by its fingerId until it ends; parameterDelta is its offset from where it began, divided by
/// radius and clamped to -1..1 on each axis. Zero while no finger holds the pad or it is disabled.
/// </summary>
public class JoystickController : MonoBehaviour
{
    // Pixels the finger must travel from where it began for a full deflection.
    public float radius = 100f;
    public Vector2 parameterDelta;

    GUITexture gui;
    bool isEnabled = true;
    int fingerId = -1;
    Vector2 origin;

    void Awake()
    {
        gui = GetComponent<GUITexture>();
    }

    public void Enable()
    {
        isEnabled = true;
    }

    public void Disable()
    {
        isEnabled = false;
        Release();
    }

    void Release()
    {
        fingerId = -1;
        parameterDelta = Vector2.zero;
    }

    void Update()
    {
        if (!isEnabled)
            return;

        for (int i = 0, count = Input.touchCount; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (fingerId == -1 && touch.phase == TouchPhase.Began && gui.HitTest(touch.position))
            {
                fingerId = touch.fingerId;
                origin = touch.position;
            }

            if (touch.fingerId != fingerId)
                continue;

            if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
            {
                Release();
            }
            else
            {
                parameterDelta.x = Mathf.Clamp((touch.position.x - origin.x) / radius, -1f, 1f);
                parameterDelta.y = Mathf.Clamp((touch.position.y - origin.y) / radius, -1f, 1f);
            }
        }
    }
}
