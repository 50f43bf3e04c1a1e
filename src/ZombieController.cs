using UnityEngine;

/// <summary>
/// Walks straight at the object tagged "Player" from StartMove on, stopping stopDistance short
/// of it. It stands still while paused, after game over and once destroyed; a reload sets it
/// walking and attacking again.
/// </summary>
public class ZombieController : EnemyController
{
    public float speed = 1.5f;
    public float stopDistance = 1f;

    Transform player;
    bool isMoving;

    public override void OnEnableSpawn()
    {
        GamePlayEvents.OnGameOver += OnGameOver;
        GamePlayEvents.OnGameReload += OnGameReload;
    }

    public override void OnDisableSpawn()
    {
        GamePlayEvents.OnGameOver -= OnGameOver;
        GamePlayEvents.OnGameReload -= OnGameReload;
    }

    /// <summary>
    /// The spawner calls this on every new zombie; it counts as in play from here on, which
    /// EnemyAttack needs before it hits.
    /// </summary>
    public override void StartMove()
    {
        player = GameObject.FindGameObjectWithTag("Player").transform;
        isAvailable = true;
        isMoving = true;
        animatorController.SetTrigger("isWalk");
    }

    public override void OnUpdate(bool isPaused)
    {
        if (!isMoving || isPaused || isDestroy)
            return;

        Vector3 direction = player.position - transform.position;
        direction.y = 0f;
        if (direction.magnitude <= stopDistance)
            return;

        direction.Normalize();
        transform.rotation = Quaternion.LookRotation(direction);
        // deltaTime is zero while the game is paused with timeScale 0.
        transform.position += direction * speed * Time.deltaTime;
    }

    void OnGameOver()
    {
        isMoving = false;
    }

    void OnGameReload()
    {
        isMoving = isAvailable;
        GetComponent<EnemyAttack>().ResetAttack();
    }
}
