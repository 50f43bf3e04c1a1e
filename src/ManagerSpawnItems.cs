using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// id is matched against the zone id reported by SpawnZoneTrigger.
/// </summary>
[Serializable]
public class SpawnItemZone
{
    public int id;
    public SpawnPositionItem[] spawnPoints;
}

/// <summary>
/// One manager per item type. Runs a timed loop that spawns only between a game start or reload and
/// a game over or win.
/// </summary>
public class ManagerSpawnItems : MonoBehaviour
{

    /****************************/
    /* PROPIEDADES DE UNITY     */
    /****************************/


    [Header("TIPO DE SPAWNER")]
    public SpawnItemsType type;
    [Header("POSICIONES")]
    public SpawnItemZone[] spawnZones;
    public Transform resetPoint;
    public bool isSpawernByZone;
    [Header("PREFABS A INSTANCIAR")]
    public GameObject[] prefabs;
    /// <summary>
    /// Stays false until OnGameStart, so the loop waits without spawning until the game starts.
    /// </summary>
    private bool canSpawn;

    /****************************/
    /* PROPIEDADES PRIVADAS     */
    /****************************/
    public SpawnerController controller;

    [Header("TIEMPOS ENTRE LOS QUE SE BARAJA EL SPAWN")]
    public float spawnTime = 10;
    public float spawnTimeMax = 10;

    // ZONA actual del juego
    // Contiene el id de la zona en la que esta el jugador, por defecto es la zona 1
    [SerializeField]
    private int currentZoneId = 1;
    [Header("OBJETOS DISPONIBLES")]
    public List<SpawnObjectData> spawnersAvailables = new List<SpawnObjectData>();

    /**********************/
    /* FUNCIONES DE UNITY     */
    /**********************/

    private void OnEnable()
    {
        GamePlayEvents.OnGameOver += OnGameOver;
        GamePlayEvents.OnGameStart += OnGameStart;
        GamePlayEvents.OnGameWin += OnGameWin;
        // A reload uses the same handler as a start, so it also resets pooled objects and
        // re-enables spawning.
        GamePlayEvents.OnGameReload += OnGameStart;
        // Both events are static and reach every manager; SpawnerObjectDestroy filters by type.
        SpawnObjectController.OnSpawnerObjectDestroy += SpawnerObjectDestroy;
        SpawnZoneTrigger.OnSpawnZoneTriggerEnter += OnSpawnZoneTriggerEnter;
    }

    private void OnDisable()
    {
        GamePlayEvents.OnGameOver -= OnGameOver;
        GamePlayEvents.OnGameStart -= OnGameStart;
        GamePlayEvents.OnGameWin -= OnGameWin;
        GamePlayEvents.OnGameReload -= OnGameStart;
        SpawnObjectController.OnSpawnerObjectDestroy -= SpawnerObjectDestroy;
        SpawnZoneTrigger.OnSpawnZoneTriggerEnter -= OnSpawnZoneTriggerEnter;

    }

    /// <summary>
    /// Picks the prefabs and controller for this type; Goods keeps the prefabs set in the
    /// inspector. The pool must exist before the loop starts.
    /// </summary>
    void Start()
    {
        switch (type)
        {
            case SpawnItemsType.Enemy:
                prefabs = Singleton<ManagerEnemy>.instance.getEnemysInGame().ToArray();
                controller = new SpawnerEnemyController();
                break;
            case SpawnItemsType.Goods:
                controller = new SpawnerGoodsController();
                break;
            case SpawnItemsType.Weapon:
                controller = new SpawnerWeaponController();
                prefabs = new GameObject[2];
                prefabs[0] = Singleton<ManagerWeapon>.instance.currentThrowable1.spawnPrefab;
                prefabs[1] = Singleton<ManagerWeapon>.instance.currentThrowable2.spawnPrefab;
                // weaponType is written onto the prefab assets themselves, so every instance made
                // from them carries it.
                prefabs[0].GetComponent<WeaponThrowableController>().weaponType = WeaponThrowableType.THROWABLE_1;
                prefabs[1].GetComponent<WeaponThrowableController>().weaponType = WeaponThrowableType.THROWABLE_2;
                break;
        }
        // The pool is always sized and placed from the first zone's points, whether or not
        // spawning is by zone.
        controller.StartSpawn(this.gameObject, prefabs, spawnersAvailables, spawnZones[0].spawnPoints);

        StartCoroutine(Spawn());
    }

    // SUBSCRIPCION A EVENTO
    // Cuando se produce el evento de Start, devuelvo los objetos al punto de reinicio y activo el spawn
    void OnGameStart()
    {
        // Every pooled object goes back to resetPoint before spawning is allowed again.
        foreach (SpawnObjectData spawner in spawnersAvailables)
        {
            spawner.gameObject.GetComponent<SpawnObjectController>().ResetPosition(resetPoint);
            spawner.isInScene = false;
            if (spawner.positionItem != null) spawner.positionItem.isFilled = false;
        }
        canSpawn = true;
    }

    // SUBSCRIPCION A EVENTO
    // Cuando se produce el evento de Game Over, desactivo el spawn
    void OnGameOver()
    {
        canSpawn = false;
    }

    void OnGameWin()
    {
        canSpawn = false;
    }

    /*********************/
	/* FUNCIONES PROPIAS */
    /*********************/


    // SUBSCRIPCION A EVENTO
    // Se produce cuando se colisiona contra los triggers que tiene el propio mapa
    void OnSpawnZoneTriggerEnter(int zoneId)
    {
        currentZoneId = zoneId;
    }

    /// <summary>
    /// Enemies are created fresh on each spawn; every other type is taken from the pool.
    /// </summary>
    public void DoSpawn()
    {
        // Si no va por zona:
        // Se usan los puntos de spawn de la primera zona
        // Si va por zona:
        // Obtenemos los puntos en los que se pueden spawnear objetos, según la zona actual
        if (isSpawernByZone)
        {
            // Every zone id sent by a trigger needs a matching entry in spawnZones, or this lookup
            // finds nothing.
            SpawnItemZone currentSpawnPointsZone = Array.Find(spawnZones, x => x.id == currentZoneId);

            if (type != SpawnItemsType.Enemy)
            {
                controller.DoSpawn(spawnersAvailables, currentSpawnPointsZone.spawnPoints);
            }
            else
            {
                controller.DoSpawnInstantiater(this.gameObject, prefabs, currentSpawnPointsZone.spawnPoints);
            }
        }
        else
        {
            if (type != SpawnItemsType.Enemy)
            {
                controller.DoSpawn(spawnersAvailables, spawnZones[0].spawnPoints);
            }
            else
            {
                controller.DoSpawnInstantiater(this.gameObject, prefabs, spawnZones[0].spawnPoints);
            }
        }

    }

    /// <summary>
    /// Runs for the life of the component; the wait happens even while canSpawn is false, so the
    /// first spawn after a start can lag by up to one interval.
    /// </summary>
    public IEnumerator Spawn()
    {
        while (true)
        {
            float timeToNext = RandomCustom.Range(spawnTime, spawnTimeMax);

            // SPAWN ENABLE
            // El spawn se activa con los eventos de Start / Reload y se desactiva con Game Over / Win
            // Por tanto, el evento determinará cuando se debe spawnear o no
            if (canSpawn) DoSpawn();

            yield return new WaitForSeconds(timeToNext);
        }
    }

    private void SpawnerObjectDestroy(int id, SpawnItemsType type)
    {
        // Enemies are not pooled, so their destroy events are ignored; other types free their
        // point and return to resetPoint.
        if (this.type == type && type != SpawnItemsType.Enemy)
        {
            // The id must belong to this manager's pool; ids are the pool indices given in
            // StartSpawn.
            SpawnObjectData spawner = spawnersAvailables.Find(x => x.id == id);
            spawner.isInScene = false;
            spawner.positionItem.isFilled = false;
            spawner.gameObject.GetComponent<SpawnObjectController>().ResetPosition(resetPoint);
        }
    }
}
