/*
 * Base for pooled spawn objects: subclasses supply the enable and disable hooks, the per-frame
 * update and the start of movement. The spawner calls StartPosition to place an object on a point,
 * and DestroySpawnObject reports back so the manager frees the pool entry and its point. Pause
 * state is set by the game pause events and passed into OnUpdate every frame.
 */
using UnityEngine;

public abstract class SpawnObjectController : MonoBehaviour
{
    public delegate void SpawnerObjectDestroyCallBack(int id, SpawnItemsType type);
    public static SpawnerObjectDestroyCallBack OnSpawnerObjectDestroy;

    public int position;
    public SpawnItemsType type;
    public bool isAvailable = false;
    public bool isDestroy = false;
    [HideInInspector]
    public bool isPaused;

    public abstract void OnEnableSpawn();
    public abstract void OnDisableSpawn();
    public abstract void OnUpdate(bool isPaused);
    public abstract void StartMove();

    void OnEnable()
    {
        OnEnableSpawn();
        GamePlayEvents.OnGamePause += OnGamePause;
        GamePlayEvents.OnGamePauseEnd += OnGamePauseEnd;
    }

    void OnDisable()
    {
        OnDisableSpawn();
        GamePlayEvents.OnGamePause -= OnGamePause;
        GamePlayEvents.OnGamePauseEnd -= OnGamePauseEnd;
    }

    public void StartPosition(SpawnPositionItem positionItem, SpawnObjectData data)
    {
        // position holds the pool entry id, not a point index; it is the id sent on destruction
        // and matched against SpawnObjectData.id.
        position = data.id;
        type = data.type;
        gameObject.transform.position = positionItem.transform.position;
        isAvailable = true;
        StartMove();
    }

    public void ResetPosition(Transform target)
    {
        gameObject.transform.position = target.position;
    }

    public void DestroySpawnObject()
    {
        isDestroy = true;
        if (OnSpawnerObjectDestroy != null)
        {
            OnSpawnerObjectDestroy(position, type);
        }
    }

    void Update()
    {
        OnUpdate(isPaused);
    }

    void OnGamePause()
    {
        isPaused = true;
    }

    void OnGamePauseEnd()
    {
        isPaused = false;
    }
}
