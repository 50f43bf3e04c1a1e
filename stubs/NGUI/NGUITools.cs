// Stand-in for NGUI's NGUITools: helpers to add prefab copies under a parent and to show or hide objects.
using UnityEngine;

public static class NGUITools
{
    /// <summary>A copy of the prefab (its whole tree) as the last child of parent.</summary>
    public static GameObject AddChild(GameObject parent, GameObject prefab)
    {
        return Object.Instantiate(prefab, parent.transform);
    }

    public static void SetActive(GameObject go, bool state)
    {
        go.SetActive(state);
    }
}
