/*
 * Serializable record of one throwable weapon level: damage, range, bullets and price.
 */
using System;
using UnityEngine;
[Serializable]
public class WeaponThrowableBO
{
	public string id;
	public int level;
	public int damagePerShot;
	public int range;
	public int bullets;
	public int statusDamage;
	public int statusBullets;
	public int price;
}
