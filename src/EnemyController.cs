using UnityEngine;

/// <summary>
/// Base of every enemy: the animator and the audio source its attack, damage and death use.
/// Both are looked up on the enemy's own object (the Animator may sit on a child).
/// </summary>
public abstract class EnemyController : SpawnObjectController
{
    public Animator animatorController;
    public AudioSource audioSource;

    void Awake()
    {
        animatorController = GetComponentInChildren<Animator>();
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayAttack()
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayZombieAttack(audioSource);
    }
}
