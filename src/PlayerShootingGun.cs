/*
 * Hitscan gun. On awake it finds its beam, light, particles and the player's animation; on enable
 * it copies sounds, ammo and ray colour from the current gun. Each allowed shot casts a ray toward
 * the touch against the Enemy layer, damages the first EnemyHealth hit, and draws the beam to the
 * hit point or to full range. The beam and light are hidden again after effectsDisplayTime.
 */
using UnityEngine;
using System.Collections;

public class PlayerShootingGun : PlayerShootController
{
	GunWeapon weapon;

	Ray shootRay;                                   // A ray from the gun end forwards.
	RaycastHit shootHit;                            // A raycast hit to get information about what was hit.
	int shootableMask;                              // A layer mask so the raycast only hits things on the shootable layer.

	LineRenderer gunLine;                                          // Reference to the line renderer.
	Light gunLight;                                 // Reference to the light component.
	ParticleSystem gunParticles;
	Animation playerAnimation;

	private float distanceShootHeight = 0.11f;

	public override void OnAwake()
	{
		shootableMask = LayerMask.GetMask ("Enemy");

		gunParticles = GetComponentInChildren<ParticleSystem>();

		gunLine = GetComponentInChildren<LineRenderer>();
		gunLine.enabled = false;

		gunLight = GetComponentInChildren<Light>();
		gunLight.enabled = false;

		// Requires an object tagged Player in the scene when this component wakes.
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		playerAnimation = player.GetComponentInChildren<Animation>();
	}

	public override void OnEnableSpawn()
	{
		weapon = Singleton<ManagerWeapon>.instance.currentGun;

		shootGunClip = weapon.audioShoot;
		chargeGunClip = weapon.audioCharge;

		startingBullet = weapon.bullets;

		gunLine.material.color = weapon.rayColor;
		gunLine.SetColors(weapon.rayColor, weapon.rayColor);

		gunLight.color = weapon.rayColor;
	}
	public override void OnDisableSpawn()
	{
		
	}

	public override void Shoot(Vector2 touch)
	{
		if (!isShootAvailable)
			return;


		// With no ammo, the cooldown flag stays set, so a later Charge allows firing at once.
		if (currentBullet > 0)
		{
			isShootAvailable = false;
            currentBullet--;
			timer = 0f;

			Singleton<ManagerAudio>.instance.PlayOutsideFx(shootGunClip, audioSource);
            
			gunLight.enabled = true;

			gunParticles.Stop();
			gunParticles.Play();
			
			gunLine.enabled = true;
			gunLine.SetPosition (0, transform.position);

			shootRay.origin = transform.position;



			playerAnimation.Play("Attack1");

			Ray fromTouch = Camera.main.ScreenPointToRay(touch);
			// Only the touch ray's horizontal heading is kept; the vertical part is the gun's
			// forward y plus distanceShootHeight, so aim height does not follow the touch.
			Vector3 finalDirection = new Vector3(fromTouch.direction.x, transform.forward.y + distanceShootHeight, fromTouch.direction.z);
			shootRay.direction = finalDirection;

			if (Physics.Raycast(shootRay, out shootHit, weapon.range, shootableMask))
			{
				EnemyHealth enemyHealth = shootHit.collider.GetComponent<EnemyHealth>();
				Debug.DrawRay(shootRay.origin, shootRay.direction * 10f, Color.green);
				// Enemy-layer colliders without EnemyHealth still stop the ray and end the beam
				// there.
				if (enemyHealth != null)
				{
                    enemyHealth.TakeDamage(weapon.damagePerShot, shootHit.point);
				}
				gunLine.SetPosition (1, shootHit.point);
            }
			else
			{
				gunLine.SetPosition(1, shootRay.origin + shootRay.direction * weapon.range);
			}

            // Hides the beam and light after effectsDisplayTime; the particles finish on their
            // own.
            StartCoroutine (ShootEnd ());

			GamePlayEvents.ShootInGame();
		}

	}

	IEnumerator ShootEnd()
	{
		yield return new WaitForSeconds(effectsDisplayTime);

		DisableEffects();
	}

	public override void DisableEffects()
	{
		gunLine.enabled = false;
		gunLight.enabled = false;
	}
	public override void EnableEffects()
	{
		gunLine.enabled = true;
		gunLight.enabled = true;
	}
}
