/*
 * One pool entry: the spawned object, whether it is placed, and the point it occupies, which stays
 * null until first spawned.
 */
using System;
using UnityEngine;

[Serializable]
public class SpawnObjectData
{
    public SpawnItemsType type;
    public int id;
    public bool isInScene;
    public GameObject gameObject;
    public SpawnPositionItem positionItem;

    public SpawnObjectData(int id, SpawnItemsType type, GameObject gameObject)
    {
        this.type = type;
        this.id = id;
        this.gameObject = gameObject;
        isInScene = false;
    }
}
