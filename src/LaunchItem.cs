using UnityEngine;

/// <summary>
/// A thrown item: flies along the aim at speed and bursts after lifeTime seconds or on touching
/// an enemy, hurting every EnemyHealth within radius by the damage of the throwable in the
/// launcher's slot, then destroys itself.
/// </summary>
public class LaunchItem : MonoBehaviour
{
    public float speed = 10f;
    public float lifeTime = 1.5f;
    public float radius = 3f;

    Vector3 direction;
    int damage;
    float timer;
    bool isLaunched;

    /// <summary>
    /// origin is the launcher's transform; its slot (GunPosition 1 or 2) names the throwable whose
    /// damagePerShot this item deals.
    /// </summary>
    public void Launch(Vector3 direction, Transform origin)
    {
        direction.Normalize();
        this.direction = direction;

        int slot = origin.GetComponent<PlayerShootingLauncher>().GunPosition;
        ThrowableWeapon weapon = slot == 1 ? Singleton<ManagerWeapon>.instance.currentThrowable1 : Singleton<ManagerWeapon>.instance.currentThrowable2;
        damage = weapon.damagePerShot;

        timer = 0f;
        isLaunched = true;
    }

    void Update()
    {
        if (!isLaunched)
            return;

        // deltaTime is zero while the game is paused, so the item hangs still.
        transform.position += direction * speed * Time.deltaTime;
        timer += Time.deltaTime;

        if (timer >= lifeTime)
            Burst();
    }

    void OnTriggerEnter(Collider other)
    {
        if (isLaunched && other.GetComponent<EnemyHealth>() != null)
            Burst();
    }

    void Burst()
    {
        isLaunched = false;

        foreach (Collider hit in Physics.OverlapSphere(transform.position, radius))
        {
            EnemyHealth enemyHealth = hit.GetComponent<EnemyHealth>();
            if (enemyHealth != null)
                enemyHealth.TakeDamage(damage, transform.position);
        }

        Destroy(gameObject);
    }
}
