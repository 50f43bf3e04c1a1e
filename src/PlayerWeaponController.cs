/*
 * Turns finished touches into shots from the selected gun. Each frame, Update takes touches that
 * just ended, skips any on either touch pad, and fires only inside a central zone whose margins
 * Start derives from the screen size. ChangeGun, raised by the OnChangeGun event, switches the
 * active index into shootControllers and plays that gun's charge clip. The Charge methods refill a
 * gun chosen by index, and ChargeMain refills index 0.
 */
using UnityEngine;

public class PlayerWeaponController : MonoBehaviour
{
    public GUITexture leftTouchPad;
    public GUITexture rightTouchPad;

    [Header("Guns")]
    public int currentGun;
    public PlayerShootController[] shootControllers;

    [Header("Constraints")]
    public bool checkShoot = true;
    public float width;
    public float minWidth;
    public float height;
    public float minHeight;

    private void OnEnable()
    {
        GamePlayEvents.OnChangeGun += ChangeGun;
    }
    private void OnDisable()
    {
        GamePlayEvents.OnChangeGun -= ChangeGun;
    }
 
    public void Shoot(Vector2 touch)
    {
        shootControllers[currentGun].Shoot(touch);
    }

    public void ChangeGun(int gun)
    {
        currentGun = gun;
        Singleton<ManagerAudio>.instance.PlayOutsideFx(shootControllers[currentGun].chargeGunClip, shootControllers[currentGun].audioSource);
    }

    public void ChargeMain()
    {
        shootControllers[0].ChargeAll();
    }
    public void Charge(int gun, int amount)
    {
        shootControllers[gun].Charge(amount);
    }

    public void Charge(int gun)
    {
        shootControllers[gun].ChargeAll();
    }

    private void Update()
    {
        var count = Input.touchCount;
        for (int i = 0; i < count; i++)
        {
            Touch touch = Input.GetTouch(i);
            // Acting only on the Ended phase fires once per tap, on release.
            if (touch.phase == TouchPhase.Ended)
            {
                if (!leftTouchPad.HitTest(touch.position) && !rightTouchPad.HitTest(touch.position))
                {
                    if (CheckShootZone(touch.position))
                    {
                        Shoot(touch.position);
                    }
                }
            }
        }
    }

    void Start()
    {
        width = Screen.width;
        height = Screen.height;

        minWidth = width / 10;
        // Both margins come from the width. For example, at 1920x1080 minWidth is 192 and
        // minHeight is about 213.3.
        minHeight = width / 9;        
    }     

    private bool CheckShootZone(Vector2 position)
    {
        // The comparisons are strict. For example, at 1920x1080 x must lie in (192, 1728) and y in
        // (213.3, 866.7).
        return position.x > minWidth && position.x < width - minWidth && position.y > minHeight && position.y < height - minHeight;
    }
}
