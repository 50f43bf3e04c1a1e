/*
 * Serializable record of one gun level: damage, range, bullets, status values and price.
 */
using System;
using UnityEngine;
[Serializable]
public class WeaponGunBO
{
	public string id;
	public int level;
	public int damagePerShot;
	public int range;
	public int bullets;
	public int statusDamage;
	public int statusReached;
	public int statusSpeed;
	public int statusBullets;
	public int price;
}
