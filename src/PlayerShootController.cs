/*
 * Base for player weapons that tracks ammo and a firing cooldown, while subclasses supply setup
 * through OnAwake and the spawn hooks and do the firing in Shoot. Start, reload and pause-end
 * allow shooting; game over and pause block it.
 */
using UnityEngine;

public abstract class PlayerShootController : MonoBehaviour
{
	[Header("BULLETS")]
	public int startingBullet;
	public int currentBullet;
	public float timeBetweenBullets = 2f;
	public float timer;

	public float effectsDisplayTime = 0.2f;

	public AudioSource audioSource;
	public bool canShoot;
	public bool isShootAvailable;

	[Header("AUDIO")]
	public AudioClip chargeGunClip;
	public AudioClip shootGunClip;

	private void Awake()
	{
		OnAwake();
	}
	private void OnEnable()
	{
		GamePlayEvents.OnGameStart += OnGameStart;
		GamePlayEvents.OnGameReload += OnGameStart;
		GamePlayEvents.OnGameOver += OnGameOver;
		GamePlayEvents.OnGamePause += OnGamePause;
		GamePlayEvents.OnGamePauseEnd += OnGamePauseEnd;

		// The subclass loads its weapon data first, so ChargeAll refills to that weapon's
		// startingBullet.
		OnEnableSpawn();

		ChargeAll();
		
	}
	private void OnDisable()
	{
		GamePlayEvents.OnGameStart -= OnGameStart;
		GamePlayEvents.OnGameReload -= OnGameStart;
		GamePlayEvents.OnGameOver -= OnGameOver;
		GamePlayEvents.OnGamePause -= OnGamePause;
		GamePlayEvents.OnGamePauseEnd -= OnGamePauseEnd;

		OnDisableSpawn();
    }
    public void Charge(int amount)
	{
		currentBullet += amount;

		Singleton<ManagerAudio>.instance.PlayOutsideFx(chargeGunClip, audioSource);
	}
	public void ChargeAll()
	{
		currentBullet = startingBullet;
	}

	public abstract void OnEnableSpawn();
	public abstract void OnDisableSpawn();

	public abstract void OnAwake();
	public abstract void Shoot(Vector2 position);

	public abstract void DisableEffects();
	public abstract void EnableEffects();

	private void Update()
	{
		if (canShoot)
		{
			timer += Time.deltaTime;

			// With timeBetweenBullets at 2, a shot becomes available after 2 seconds of allowed
			// time while time isn't frozen; subclasses clear the flag and reset timer when firing.
			if (timer >= timeBetweenBullets && Time.timeScale != 0)
			{
				isShootAvailable = true;
			}
		}
	}	
	private void OnGameStart()
	{
		canShoot = true;
	}
	private void OnGameOver()
	{
		canShoot = false;
	}
	private void OnGamePause()
	{
		canShoot = false;
	}
	private void OnGamePauseEnd()
	{
		canShoot = true;
	}
}
