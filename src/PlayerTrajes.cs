/*
 * Each time the object is enabled, hides every suit mesh and then shows the one matching the
 * current suit.
 */
using UnityEngine;

public class PlayerTrajes : MonoBehaviour
{
	public SkinnedMeshRenderer[] meshs;

	private void Awake()
	{
	}

	private void OnEnable()
	{
		ChangeSuit();
	}

	private void ChangeSuit()
	{
		for(int x= 0; x < meshs.Length; x++)
		{
			meshs[x].enabled = false;
		}

		// The three known ids map to mesh indices 0, 1 and 2; any other id leaves every mesh
		// hidden.
		if(Singleton<ManagerSuit>.instance.currentSuit.id == "traje_azul")
		{
			meshs[0].enabled = true;
		}
		else if(Singleton<ManagerSuit>.instance.currentSuit.id == "traje_rojo")
		{
			meshs[1].enabled = true;
		}
		else if (Singleton<ManagerSuit>.instance.currentSuit.id == "traje_verde")
		{
			meshs[2].enabled = true;
		}
    }
}
