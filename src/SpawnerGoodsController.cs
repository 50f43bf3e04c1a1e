/*
 * Places goods for a spawner of the Goods type. StartSpawn builds the pool: it instantiates half
 * as many objects as there are spawn points and cycles through the prefabs in order. Each object
 * is parented under parent and registered in spawnersAvailables. DoSpawn later activates idle pool
 * entries on free spawn points, marking both as used. DoSpawnInstantiater instead drops a fresh
 * random prefab at a random point, with no further setup.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerGoodsController : SpawnerController
{
    public SpawnerGoodsController() : base(SpawnItemsType.Goods) { }

    public override void DoSpawn(List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints)
    {
        // Filtering to idle entries and unfilled points keeps two goods off the same point.
        var currentSpawnAvailables = Array.FindAll(spawnersAvailables.ToArray(), x => !x.isInScene);
        var currentSpawnPoints = Array.FindAll(spawnPoints, x => !x.isFilled);
        if (currentSpawnAvailables != null && currentSpawnAvailables.Length > 0 && currentSpawnPoints != null && currentSpawnPoints.Length > 0)
        {
            int randomPosition = RandomCustom.Range(0, currentSpawnPoints.Length);
            int randomSpawner = RandomCustom.Range(0, currentSpawnAvailables.Length);
            var spawnData = currentSpawnAvailables[randomSpawner];
            var positionItem = currentSpawnPoints[randomPosition];
            spawnData.gameObject.GetComponent<SpawnObjectController>().StartPosition(positionItem,spawnData);
            spawnData.positionItem = positionItem;
            spawnData.isInScene = true;
            positionItem.isFilled = true;
        }
        else
        {
            // Nothing spawns when either set is empty; the call only logs.
            Logger.LogError("SpawnItem-" + type.ToString(), "Nos hemos quedado sin spawnersAvailables");
        }
    }
    public override void DoSpawnInstantiater(GameObject parent, GameObject[] prefabs, SpawnPositionItem[] spawnPoints)
    {
        // Unlike DoSpawn, this ignores isFilled and registers nothing in the pool.
        var position = spawnPoints[RandomCustom.Range(0, spawnPoints.Length)];
        var newObject =
        (
            UnityEngine.Object.Instantiate(prefabs[RandomCustom.Range(0, prefabs.Length)], position.transform.position, position.transform.rotation)
        );
        newObject.transform.SetParent(parent.transform);
    }

    public override void StartSpawn(GameObject parent, GameObject[] prefabs, List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints)
    {
        int prefabIndex = 0;
        // Integer division sets the pool size. For example, 7 spawn points give 3 objects.
        for (int i = 0; i < spawnPoints.Length / 2; i++)
        {
            // The point is drawn from all points without marking it filled, so pooled objects may
            // start on the same point.
            int index = RandomCustom.Range(0, spawnPoints.Length);
            var newObject =
            (
                UnityEngine.Object.Instantiate(prefabs[prefabIndex], spawnPoints[index].transform.position, spawnPoints[index].transform.rotation)
            );
            newObject.transform.SetParent(parent.transform);

            // The loop index is passed as the entry's first argument.
            spawnersAvailables.Add(new SpawnObjectData(i, type, newObject));
            // With 2 prefabs, the objects use prefabs 0, 1, 0 and so on.
            prefabIndex = (prefabIndex + 1) % prefabs.Length;
        }        
    }
}
