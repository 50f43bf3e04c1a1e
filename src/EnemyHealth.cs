using UnityEngine;

/// <summary>
/// Health of an enemy, full again each time it is enabled. At zero it dies once: death animation
/// and clip, the score event, the spawn object reported destroyed, and the body removed after
/// timeToRemove seconds (enemies are not pooled).
/// </summary>
public class EnemyHealth : MonoBehaviour
{
    public int startingHealth = 100;
    public int currentHealth;
    public int scoreValue = 10;
    public float timeToRemove = 2f;

    EnemyController controller;
    bool isDead;

    void Awake()
    {
        controller = GetComponent<EnemyController>();
    }

    void OnEnable()
    {
        currentHealth = startingHealth;
        isDead = false;
    }

    public void TakeDamage(int amount, Vector3 hitPoint)
    {
        if (isDead)
            return;

        currentHealth -= amount;

        if (currentHealth <= 0)
        {
            Death();
        }
        else
        {
            Singleton<ManagerAudio>.instance.clipsController.PlayZombieTakeDamage(controller.audioSource);
        }
    }

    void Death()
    {
        isDead = true;

        controller.animatorController.SetTrigger("isDead");
        Singleton<ManagerAudio>.instance.clipsController.PlayZombieDeath(controller.audioSource);

        GamePlayEvents.EnemyDestroy(scoreValue);
        controller.DestroySpawnObject();

        Destroy(gameObject, timeToRemove);
    }
}
