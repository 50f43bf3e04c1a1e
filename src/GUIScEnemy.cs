using UnityEngine;

/// <summary>
/// Enemy shop grid. Rows are built once from ManagerEnemy.enemys; after that they are only
/// refreshed on enable and after purchases.
/// </summary>
public class GUIScEnemy : MonoBehaviour {

    /**************************/
    /* PROPIEDADES DE UNITY      */
    /**************************/

    public GameObject prefab;

    // GRID
    // REF
    // Enlace con la grid que contiene a los hijos de la tienda
    public UIGrid gridView;

	// Ahora obtenemos los enemigos que tenemos declarados en el array
	public Enemy[] elements;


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

     
	private void Load(){

		// Comprobamos que no haya sido ya cargada
		if (elements == null || elements.Length == 0){
			
			// Cargamos la coleccion de items del gestor de enemigos
			elements = Singleton<ManagerEnemy>.instance.enemys;

			// En este caso, cargamos los items de enemigos. 
			for (int i = 0; i < elements.Length; i++) {

				// Instanciamos el prefab que va a ser el que se va a encargar de controlar la vista GUI de los items
				GameObject item = NGUITools.AddChild (gridView.gameObject, prefab);

				// Obtenemos, a partir del gameobject instanciado, el componente que controla la vista. 
				GUIWdEnemy wdEnemy = item.GetComponent<GUIWdEnemy>();

				// Inicializamos la vista correspondiente a ese enemigo (la vista recoge los datos del item que contiene el enemigo)
				wdEnemy.Init(elements[i]); 			
			}

            // Mostramos el primer enemigo por defecto, por estetica
            gridView.GetChildList()[0].GetComponent <GUIWdEnemy>().Show (); 

            // Showing the first enemy happens only when the grid is first built, so reopening the
            // screen does not reset the displayed info; this needs at least one enemy.
            gridView.Reposition();
		}

		// Actualizar la vista de la Grid por si hay cambios
		RefreshUI ();

	}

	// Si actualiza la vista de la Grid
	private void RefreshUI ()
	{
		// Every grid child must carry a GUIWdEnemy component.
		foreach (Transform item in gridView.GetChildList()) {					
			GUIWdEnemy wd = item.gameObject.GetComponent <GUIWdEnemy> ();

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
