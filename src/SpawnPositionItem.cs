/*
 * Spawn point whose isFilled flag marks it occupied by a pooled object.
 */
using UnityEngine;

public class SpawnPositionItem : MonoBehaviour {

    /**********************/
    /* PROPIEDADES PUBLICAS     */
    /**********************/
    public bool isFilled = false;
}
