/*
 * Serializable record of one suit level's stats, status values and price.
 */
using System;
using UnityEngine;
[Serializable]
public class SuitBO
{
	public string id;
	public int level;
	public int speed;
	public int defense;
	public int statusSpeed;
	public int statusDefense;
	public int price;
}
