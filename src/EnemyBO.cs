/*
 * Serializable record of one enemy's status values and price.
 */
using System;
using UnityEngine;
[Serializable]
public class EnemyBO
{
	public string id;
	public int statusSpeed;
	public int statusDamage;
	public int statusDefense;
	public int price;
}
