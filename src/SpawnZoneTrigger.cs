/*
 * Reports zone changes: any collider entering this trigger raises the static event with idZone,
 * which ManagerSpawnItems stores as the current zone for zone-based spawning.
 */
using UnityEngine;

public class SpawnZoneTrigger : MonoBehaviour {

    /**********************/
    /* UNITY PROPIEDADES     */
    /**********************/

    public int idZone;

    /**********************/
    /* PROPIEDADES PUBLICAS     */
    /**********************/

    public delegate void SpawnZoneTriggerEnterCallBack(int idZone);
    public static SpawnZoneTriggerEnterCallBack OnSpawnZoneTriggerEnter;

    /**********************/
    /* FUNCIONES DE UNITY     */
    /**********************/

    void OnTriggerEnter(Collider other)
    {
        if (OnSpawnZoneTriggerEnter != null)
            OnSpawnZoneTriggerEnter(idZone);
    }
}
