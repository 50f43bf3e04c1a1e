/*
 * Places enemies for a spawner of the Enemy type. DoSpawn reuses pooled entries: it picks a random
 * entry not yet in the scene and a random unfilled spawn point, and starts the entry's
 * SpawnObjectController there. It then marks the entry as in scene and the point as filled, so
 * neither is chosen again until something clears those flags. DoSpawnInstantiater instead creates
 * a random prefab at a random point, ignores isFilled, and starts its ZombieController moving.
 * StartSpawn does nothing here.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerEnemyController : SpawnerController
{
    public SpawnerEnemyController() : base(SpawnItemsType.Enemy) { }

    public override void DoSpawn(List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints)
    {
        // Both candidate sets are filtered first, so the random picks below only see idle entries
        // and free points.
        var currentSpawnAvailables = Array.FindAll(spawnersAvailables.ToArray(), x => !x.isInScene);
        var currentSpawnPoints = Array.FindAll(spawnPoints, x => !x.isFilled);
        if (currentSpawnAvailables != null && currentSpawnAvailables.Length > 0 && currentSpawnPoints != null && currentSpawnPoints.Length > 0)
        {
            int randomPosition = RandomCustom.Range(0, currentSpawnPoints.Length);
            int randomSpawner = RandomCustom.Range(0, currentSpawnAvailables.Length);
            var spawnData = currentSpawnAvailables[randomSpawner];
            var positionItem = currentSpawnPoints[randomPosition];
            spawnData.gameObject.GetComponent<SpawnObjectController>().StartPosition(positionItem, spawnData);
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
        // This path never checks or sets isFilled, so instantiated enemies can share a point.
        var position = spawnPoints[RandomCustom.Range(0, spawnPoints.Length)];
        var enemy =
        (
            UnityEngine.Object.Instantiate(prefabs[RandomCustom.Range(0, prefabs.Length)], position.transform.position, position.transform.rotation)
        );
        enemy.transform.SetParent(parent.transform);

        var zombieController = enemy.GetComponent<ZombieController>();
        zombieController.StartMove();
        zombieController.type = SpawnItemsType.Enemy;
    }

    public override void StartSpawn(GameObject parent, GameObject[] prefabs, List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints)
    {
        
    }
}
