/*
 * Plain base class, not a component, tagged with a SpawnItemsType; subclasses define how spawning
 * starts, how available data is spawned and how prefabs are placed at spawn points.
 */
using UnityEngine;
using System.Collections.Generic;

public abstract class SpawnerController
{
	public SpawnItemsType type;

	public SpawnerController(SpawnItemsType type)
	{
		this.type = type;
	}

    public abstract void StartSpawn(GameObject parent, GameObject[] prefabs, List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints);
    public abstract void DoSpawn(List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints);
    public abstract void DoSpawnInstantiater(GameObject parent, GameObject[] prefabs, SpawnPositionItem[] spawnPoints);
}
