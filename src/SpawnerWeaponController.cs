/*
 * Weapon spawner working from a pool built once by StartSpawn. Each DoSpawn moves one free pooled
 * object onto one free point and marks both as taken; the manager frees them again when the object
 * reports its destruction. DoSpawnInstantiater instead creates a new object outside the pool.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class SpawnerWeaponController : SpawnerController
{
    public SpawnerWeaponController() : base(SpawnItemsType.Weapon) { }

    public override void DoSpawn(List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints)
    {
        // Only entries not in the scene and points not yet filled are candidates; if either list
        // is empty, nothing moves and an error is logged.
        SpawnObjectData[] currentSpawnAvailables = Array.FindAll(spawnersAvailables.ToArray(), x => x.isInScene == false);
        SpawnPositionItem[] currentSpawnPoints = Array.FindAll(spawnPoints, x => x.isFilled == false);

        if ((currentSpawnAvailables != null && currentSpawnAvailables.Length > 0) && (currentSpawnPoints != null && currentSpawnPoints.Length > 0))
        {
            int positionIndex = RandomCustom.Range(0, currentSpawnPoints.Length);
            int availableIndex = RandomCustom.Range(0, currentSpawnAvailables.Length);

            SpawnObjectData spawnData = currentSpawnAvailables[availableIndex];
            SpawnPositionItem positionItem = currentSpawnPoints[positionIndex];

            // StartPosition runs before the flags are set and copies the entry id, so a later
            // destruction can find this entry.
            spawnData.gameObject.GetComponent<SpawnObjectController>().StartPosition(positionItem, spawnData);

            spawnData.positionItem = positionItem;
            spawnData.isInScene = true;
            positionItem.isFilled = true;
            return;
        }

        Logger.LogError("SpawnItem-" + type.ToString(), "Nos hemos quedado sin spawnersAvailables");
    }

    public override void DoSpawnInstantiater(GameObject parent, GameObject[] prefabs, SpawnPositionItem[] spawnPoints)
    {
        // Ignores isFilled, so the new object may share a point with a pooled one, and it gets no
        // pool entry.
        SpawnPositionItem currentSpawnPosition = spawnPoints[RandomCustom.Range(0, spawnPoints.Length)];

        GameObject newObject = UnityEngine.Object.Instantiate(prefabs[RandomCustom.Range(0, prefabs.Length)],
            currentSpawnPosition.transform.position, currentSpawnPosition.transform.rotation);

        newObject.transform.SetParent(parent.transform);
    }

    /// <summary>
    /// Builds the pool with spawnPoints.Length / 2 objects, cycling prefabs from index 0. With 2
    /// prefabs and 7 points: 3 objects using prefabs 0, 1, 0. With fewer than 2 points the pool is
    /// empty.
    /// </summary>
    public override void StartSpawn(GameObject parent, GameObject[] prefabs, List<SpawnObjectData> spawnersAvailables, SpawnPositionItem[] spawnPoints)
    {
        int prefabIndex = 0;
        int prefabCount = prefabs.Length;

        for (int i = spawnPoints.Length / 2, j = 0; j < i; j++)
        {
            // Points are drawn independently, so two pool objects may start on the same point;
            // OnGameStart later moves every pool object to the reset point.
            int positionIndex = RandomCustom.Range(0, spawnPoints.Length);

            GameObject newObject = UnityEngine.Object.Instantiate(prefabs[prefabIndex], spawnPoints[positionIndex].transform.position,
                spawnPoints[positionIndex].transform.rotation);

            newObject.transform.SetParent(parent.transform);
            // The loop counter j becomes the entry id, so ids run from 0 to n-1 and match what
            // SpawnObjectController reports on destruction.
            spawnersAvailables.Add(new SpawnObjectData(j, type, newObject));
            prefabIndex++;

            if (prefabIndex >= prefabCount)
                prefabIndex = 0;

        }
    }

}
