using UnityEngine;

/// <summary>
/// Gun shop grid built once from ManagerWeapon.guns; an array already filled in the inspector skips
/// building. The first row is shown on every enable, so the grid must not be empty.
/// </summary>
public class GUIScWeaponGun : MonoBehaviour {

    /**************************/
    /* PROPIEDADES DE UNITY      */
    /**************************/

	public GameObject prefab;

	// GRID
	// REF
	// Enlace con la grid que contiene a los hijos de la tienda
	public UIGrid gridView;

	// Ahora obtenemos las armas que tenemos declaradas en el array
	public GunWeapon[] elements;


    /**************************/
    /* FUNCIONES DE UNITY        */
    /**************************/

    void OnEnable()
    {
        ///********************************/
        /// Subscripcion a eventos   
        ///********************************/
        BillingEvents.OnItemPurchaseFinish += OnPurchase;

        // Cargamos la vista
        Load();
    }

    void OnDisable()
    {
        ///********************************/
        /// Subscripcion a eventos   
        ///********************************/
        BillingEvents.OnItemPurchaseFinish -= OnPurchase;

    }


    /**************************/
    /* MÉTODOS PRIVADOS          */
    /**************************/

	// Carga todos los elementos (en este caso las armas)
	private void Load(){

		// Comprobamos que no haya sido ya cargada
		if (elements == null || elements.Length == 0){
			
			// Cargamos la coleccion de items del gestor de armas actualizado a su nivel correspondiente
			elements = Singleton<ManagerWeapon>.instance.guns;

			// En este caso, cargamos las armas. 
			for (int i = 0; i < elements.Length; i++) {

                // Instanciamos el prefab de Armas pistola que va a ser el que se va a encargar de controlar la vista GUI de los items
				GameObject item = NGUITools.AddChild (gridView.gameObject, prefab);

                // Obtenemos, a partir del gameobject instanciado, el componente que controla la vista. 
				GUIWdWeaponGun wdWeapon = item.GetComponent<GUIWdWeaponGun>();

                // Inicializamos la vista correspondiente a esa arma (la vista recoge los datos del item que contiene el arma)
				wdWeapon.Init(elements[i]); 			
			}

            // Actualizamos la posicion de la grid
            gridView.Reposition();
		}

		// Mostramos la primera arma por defecto, por estetica
		gridView.GetChildList() [0].GetComponent <GUIWdWeaponGun>().Show ();

		// Actualizar la vista de la Grid por si hay cambios
		RefreshUI ();

	}

	// Si actualiza la vista de la Grid
	private void RefreshUI ()
	{
		// Every grid child must carry a GUIWdWeaponGun component.
		foreach (Transform item in gridView.GetChildList()) {					
			GUIWdWeaponGun wd = item.gameObject.GetComponent <GUIWdWeaponGun> ();

            // Actualiza la vista de cada item de la grid
			wd.Refresh();
		} 
	}

    /// <summary>
    /// The purchased id is ignored; every row is redrawn.
    /// </summary>
    private void OnPurchase(string id)
    {
        Singleton<ManagerAudio>.instance.clipsController.PlayUpgradeItem();
        RefreshUI();
    }
}
