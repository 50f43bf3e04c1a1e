/*
 * Tracks player health and announces each change through a static callback with the current and
 * starting values. Start and reload refill health to the starting value of 100.
 */
using UnityEngine;

public class PlayerHealth : MonoBehaviour
{
	public delegate void PlayerHealthChangeCallBack(float health, int startingHealth);
	public static PlayerHealthChangeCallBack OnPlayerHealthChange;

	public float currentHealth;
	public PlayerController controller;

	int startingHealth = 100;
	public int defense = 10;

	private void OnEnable()
	{
		GamePlayEvents.OnGameStart += OnGameStart;
        // Health is refilled on start and reload; a pause keeps it.
        GamePlayEvents.OnGameReload += OnGameStart;
    }
    private void OnDisable()
	{
		GamePlayEvents.OnGameStart -= OnGameStart;
        GamePlayEvents.OnGameReload -= OnGameStart;

    }

    void Start ()
	{
		if(OnPlayerHealthChange != null)
			OnPlayerHealthChange(currentHealth, startingHealth);
	}

    public void TakeDamage (int amount)
	{
		// Hits are ignored once the player is dead; the amount removed comes from
		// Utiles.DamageCalculator with this defense.
		if(!controller.isDead)
		{
			currentHealth -= Utiles.DamageCalculator(amount, defense);

            if (OnPlayerHealthChange != null)
			    OnPlayerHealthChange(currentHealth, startingHealth);

            // At zero or below the controller's Death runs; otherwise only the hurt animation and
            // sound play.
            if (currentHealth <= 0f && !controller.isDead)
            {
                controller.Death();
            }
            else
            {
			    controller.TakeDamage();
            }
		}
	}

	public void GiveLife (int amount)
	{
		// Healing only applies while health is under 3, and nothing caps the result at the
		// starting value.
		if(currentHealth < 3f)
		{
			currentHealth += amount;

			if(OnPlayerHealthChange != null)
				OnPlayerHealthChange(currentHealth, startingHealth);
		}
	}

	private void OnGameStart()
	{
		currentHealth = startingHealth;

		if(OnPlayerHealthChange != null)
			OnPlayerHealthChange(currentHealth, startingHealth);
	}
}
