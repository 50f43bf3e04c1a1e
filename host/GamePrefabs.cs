using UnityEngine;
using static Build;

/// <summary>
/// The game's prefabs and the inspector values the managers of the main menu hold for it: a zombie
/// for each enemy, the guns' colours and clips, each throwable's pickup and thrown item, the goods.
/// </summary>
public static class GamePrefabs
{
	// Per enemy, in ManagerEnemy's order (slow, fast, strong): speed, health, damage (above the
	// player's defence of 10, which DamageCalculator takes off), score.
	static readonly (float speed, int health, int damage, int score)[] zombies = { (1.5f, 60, 20, 10), (3f, 40, 25, 20), (1f, 140, 40, 30) };
	static readonly Color[] rays = { new Color(0, 0, 1), new Color(1, 1, 0), new Color(1, 0, 0), new Color(0, 1, 0) };

	public static void Enemies(ManagerEnemy m)
	{
		for (int i = 0; i < m.enemys.Length; i++) m.enemys[i].prefab = Zombie(m.enemys[i].id, zombies[i]);
	}

	/// <summary>A zombie: Animator, AudioSource, ZombieController, EnemyHealth, EnemyAttack and a trigger on layer "Enemy".</summary>
	static GameObject Zombie(string id, (float speed, int health, int damage, int score) z) => Prefab(id, p =>
	{
		p.layer = LayerMask.NameToLayer("Enemy");
		p.AddComponent<Animator>();
		p.AddComponent<AudioSource>();
		Add<ZombieController>(p, c => c.speed = z.speed);
		Add<EnemyHealth>(p, h => { h.startingHealth = z.health; h.scoreValue = z.score; });
		Add<EnemyAttack>(p, a => { a.damage = z.damage; a.radius = 1.5f; });
		Trigger(p, 0.6f, 1f);
	});

	public static void Weapons(ManagerWeapon w)
	{
		for (int i = 0; i < w.guns.Length; i++)
		{
			w.guns[i].rayColor = rays[i];
			w.guns[i].audioShoot = Engine.Clip("shoot_" + w.guns[i].id, 0.3f);
			w.guns[i].audioCharge = Engine.Clip("charge_" + w.guns[i].id, 0.5f);
		}
		LaunchItem thrown = Prefab("LaunchItem", p => { Add<LaunchItem>(p); p.AddComponent<Rigidbody>(); Trigger(p, 0.3f); }).GetComponent<LaunchItem>();
		foreach (ThrowableWeapon t in w.throwables)
		{
			t.spawnPrefab = Prefab("pickup_" + t.id, p => { Add<WeaponThrowableController>(p); Trigger(p, 0.7f, 0.5f); });
			t.LaunchItem = thrown;
			t.audioShoot = Engine.Clip("throw_" + t.id, 0.5f);
			t.audioCharge = Engine.Clip("charge_" + t.id, 0.5f);
		}
	}

	/// <summary>A goods pickup of a type, giving amount coins or health.</summary>
	public static GameObject Goods(GoodType type, int amount) => Prefab("goods_" + type, p =>
	{
		Add<GoodsController>(p, g => { g.goodType = type; g.amount = amount; });
		Trigger(p, 0.7f, 0.5f);
	});

	public static SphereCollider Trigger(GameObject go, float radius, float height = 0f)
	{
		SphereCollider c = go.AddComponent<SphereCollider>();
		c.isTrigger = true;
		c.radius = radius;
		c.center = new Vector3(0, height, 0);
		return c;
	}
}
