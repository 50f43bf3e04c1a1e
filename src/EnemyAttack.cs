/*
 * Drives an enemy's melee attacks from a coroutine that ticks every timeBetweenHits seconds. A
 * tick attacks only when isHit is set, the sibling EnemyController is neither destroyed nor
 * unavailable, and a trigger has flagged the player as in range. It then plays the attack
 * animation and sound and checks an overlap sphere for PlayerHealth. Game over and pause clear
 * isHit, while pause end and ResetAttack set it again.
 */
using System;
using System.Collections;
using UnityEngine;


public class EnemyAttack : MonoBehaviour
{
    public int damage = 0;
    public float timeBetweenHits = 0.5f;
    public float radius = 0f;

    float timer;
    [SerializeField]
    bool isHit = false;
    bool playerInRange = false;

    EnemyController controller { get; set; }

    void Awake()
    {
        // Fetched in Awake so it exists before the coroutine started in Start reads it.
        controller = GetComponent<EnemyController>();
    }
    // Use this for initialization
    void Start()
    {
        // The field starts false; attacks become possible only from here.
        isHit = true;
        playerInRange = false;
        StartCoroutine(ShootCoroutine());
    }

    private void OnEnable()
    {
        GamePlayEvents.OnGameOver += new GameOverCallBack(OnGameOver);
        GamePlayEvents.OnGamePause += new GamePauseCallBack(OnGamePause);
        GamePlayEvents.OnGamePauseEnd += new GamePauseEndCallBack(OnGamePauseEnd);
    }

    private void OnDisable()
    {
        // A new delegate instance still unsubscribes, because removal matches on target and
        // method.
        GamePlayEvents.OnGameOver -= new GameOverCallBack(OnGameOver);
        GamePlayEvents.OnGamePause -= new GamePauseCallBack(OnGamePause);
        GamePlayEvents.OnGamePauseEnd -= new GamePauseEndCallBack(OnGamePauseEnd);
    }

    private void OnGameOver()
    {
        isHit = false;
    }

    private void OnGamePause()
    {
        isHit = false;
    }

    private void OnGamePauseEnd()
    {
        isHit = true;
    }

    public void DisableEffects()
    {

    }

    IEnumerator ShootCoroutine()
    {
        while (true)
        {
            // Any one of these conditions skips the attack for this tick; only the wait below
            // runs.
            bool isLocked = (!isHit || controller.isDestroy || !controller.isAvailable || !playerInRange);
            if (!isLocked)
            {
                int tipoAtaque = UnityEngine.Random.Range(0, 2);
                float ataque = 0;

                if (tipoAtaque < 1)
                {
                    ataque = 0.5f;
                }
                else
                {
                    ataque = 0.5f;
                }
                controller.animatorController.SetFloat("attack", ataque);
                controller.animatorController.SetTrigger("isAttack");
                controller.PlayAttack();
                Collider[] colliders = Physics.OverlapSphere(transform.position, radius);
                foreach (Collider hit in colliders)
                {
                    if (hit.GetComponent<PlayerHealth>())
                    {  
                        // The wait is inside the loop, so each PlayerHealth found adds 1.7 s. With
                        // one player and the default interval, attacks come about 1.7 + 0.5 = 2.2
                        // s apart.
                        yield return new WaitForSeconds(1.7f);
                        // Range is checked again after the wait, so a player who left the trigger
                        // meanwhile takes no damage.
                        if (playerInRange)
                        {
                            hit.GetComponent<PlayerHealth>().TakeDamage(damage);
                        }
                    }
                }

            }

            yield return new WaitForSeconds(timeBetweenHits);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        // Any collider entering or leaving sets this flag; no tag or component is checked.
        playerInRange = true;
    }
    void OnTriggerExit(Collider other)
    {
        playerInRange = false;
    }

    public void ResetAttack()
    {
        isHit = true;
    }
}
