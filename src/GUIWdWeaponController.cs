/*
 * Displays one HUD weapon slot: position 0 is the gun, and positions 1 and 2 are the throwables.
 * The icon is set on enable from that weapon's id, the bullet count is polled every frame, and
 * clicking raises ChangeGun with this slot's position. Slots subscribed to OnChangeGun show their
 * highlight only when the announced position equals their own.
 */
using UnityEngine;

public class GUIWdWeaponController : MonoBehaviour 
{
    public UISprite spIcon;
    public UISprite spSelected;
    public UILabel lblBullets;

    public int position;

    public PlayerWeaponController weaponController;

    void OnEnable()
    {
        GamePlayEvents.OnChangeGun += OnChangeGun;
        string id = string.Empty;
        switch (position)
        { 
            case 0:
                id = Singleton<ManagerWeapon>.instance.currentGun.id;
                break;
            case 1:
                id = Singleton<ManagerWeapon>.instance.currentThrowable1.id;
                break;
            case 2:
                id = Singleton<ManagerWeapon>.instance.currentThrowable2.id;
                break;
        }

        spIcon.spriteName = id;
    }

    void OnDisable()
    {
        GamePlayEvents.OnChangeGun -= OnChangeGun;

    }

    void Update() 
    {
        // position also indexes shootControllers, so that list's order must match the slot
        // numbering.
        lblBullets.text = weaponController.shootControllers[position].currentBullet + string.Empty;
    }

    void Refresh(int newPosition)
    {
        if (position == newPosition){
            NGUITools.SetActive(spSelected.gameObject, true);
        }else{
            NGUITools.SetActive(spSelected.gameObject, false);
        }
    }

    /// <summary>
    /// The argument is the newly chosen slot.
    /// </summary>
    void OnChangeGun(int newPosition)
    {
        Refresh(newPosition);
    }

    public void ChangeGunClick() 
    {
        GamePlayEvents.ChangeGun(position);
    }
 
}
