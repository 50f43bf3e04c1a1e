using UnityEngine;

/// <summary>
/// Suit shop grid. Rows hold the same Suit objects as ManagerSuit.suits, so they show level and
/// unlock changes on refresh. An array already filled in the inspector skips building. The first
/// row is shown on every enable, so the grid must not be empty.
/// </summary>
public class GUIScSuit : MonoBehaviour {

    /**************************/
    /* PROPIEDADES DE UNITY      */
    /**************************/

    // Asignamos el prefav al que este asignado al elemento
	public GameObject prefab;

	// GRID
	// REF
	// Enlace con la grid que contiene a los hijos de la tienda
	public UIGrid gridView;

	// Ahora obtenemos los trajes que tenemos declarados en el array
	public Suit[] elements;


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

	// Carga todos los elementos (en este caso los trajes)
	private void Load(){

		// Comprobamos que no haya sido ya cargada
		if (elements == null || elements.Length == 0){
			
			// Cargamos la coleccion de items del gestor del peronaje actualizado a su nivel correspondiente
			elements = Singleton<ManagerSuit>.instance.suits;

			// En este caso, cargamos los items del personaje
			for (int i = 0; i < elements.Length; i++) {

                // Instanciamos el prefab que va a ser el que se va a encargar de controlar la vista GUI de los items
				GameObject item = NGUITools.AddChild (gridView.gameObject, prefab);

                // Obtenemos, a partir del gameobject instanciado, el componente que controla la vista. 
				GUIWdSuit wdSuit = item.GetComponent<GUIWdSuit>();

                // Inicializamos la vista correspondiente a ese traje (la vista recoge los datos del item que contiene el traje)
				wdSuit.Init(elements[i]); 			
			}

            // Actualizamos la posicion de la grid
            gridView.Reposition();
		}

		// Mostramos el primer traje por defecto, por estetica
		gridView.GetChildList() [0].GetComponent <GUIWdSuit>().Show ();

		// Actualizar la vista de la Grid por si hay cambios
		RefreshUI ();

	}

	// Si actualiza la vista de la Grid
	private void RefreshUI ()
	{
		// Every grid child must carry a GUIWdSuit component.
		foreach (Transform item in gridView.GetChildList()) {					
			GUIWdSuit wd = item.gameObject.GetComponent <GUIWdSuit> ();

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
