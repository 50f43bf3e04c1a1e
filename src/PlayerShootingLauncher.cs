/*
 * Projectile weapon. The throwable slot chosen by GunPosition supplies ammo and sounds, and each
 * allowed shot spawns the launch item at this transform and launches it along the touch's
 * horizontal heading.
 */
using UnityEngine;

public class PlayerShootingLauncher : PlayerShootController
{
	[SerializeField]ThrowableWeapon weapon;

	public int GunPosition;

	public override void OnAwake()
	{
		
    }
	public override void OnEnableSpawn()
	{
		// Only 1 and 2 choose a slot; any other value keeps the serialized weapon.
		switch(GunPosition)
		{
			case 1:
				weapon = Singleton<ManagerWeapon>.instance.currentThrowable1;

			break;
			case 2:
				weapon = Singleton<ManagerWeapon>.instance.currentThrowable2;

			break;
		}



		startingBullet = weapon.bullets;

		shootGunClip = weapon.audioShoot;
		chargeGunClip = weapon.audioCharge;
    }
	public override void OnDisableSpawn()
	{
		
	}

	public override void DisableEffects()
	{
	}

	public override void EnableEffects()
	{
	}

	public override void Shoot(Vector2 touch)
	{
		if (!isShootAvailable)
			return;


		if (currentBullet > 0)
		{
			isShootAvailable = false;
            currentBullet--;
            timer = 0f;

			Singleton<ManagerAudio>.instance.PlayOutsideFx(shootGunClip, audioSource);

			GameObject throwable = Instantiate(weapon.LaunchItem.gameObject, transform.position, Quaternion.identity);

			Ray fromTouch = Camera.main.ScreenPointToRay(touch);
			// Unlike the gun, no height offset is added; vertical aim is the launcher's forward y.
			Vector3 finalDirection = new Vector3(fromTouch.direction.x, transform.forward.y, fromTouch.direction.z);

			throwable.GetComponent<LaunchItem>().Launch(finalDirection, transform);

			GamePlayEvents.ShootThrowableInGame();
        }

    }
}
