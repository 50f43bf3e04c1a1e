using UnityEngine;

/// <summary>
/// Throwable-weapon shop grid built once from ManagerWeapon.throwables; an array already filled in
/// the inspector skips building. The first row is shown on every enable, so the grid must not be
/// empty.
/// </summary>
public class GUIScWeaponThrowable : MonoBehaviour
{
    public GameObject prefab;

    // GRID
    // REF
    // Enlace con la grid que contiene a los hijos de la tienda
    public UIGrid gridView;

    // Ahora obtenemos las armas arrojadizas que tenemos declaradas en el array
    public ThrowableWeapon[] elements;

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

    // Carga todos los elementos (en este caso las armas arrojadizas)
    private void Load()
    {

        // Comprobamos que no haya sido ya cargada
        if (elements == null || elements.Length == 0)
        {

			// Cargamos la coleccion de items del gestor de armas actualizado a su nivel correspondiente
			elements = Singleton<ManagerWeapon>.instance.throwables;

            // En este caso, cargamos las armas arrojadizas. 
            for (int i = 0; i < elements.Length; i++)
            {

                // Instanciamos el prefab que va a ser el que se va a encargar de controlar la vista GUI de los items
                GameObject item = NGUITools.AddChild(gridView.gameObject, prefab);

                // Obtenemos, a partir del gameobject instanciado, el componente que controla la vista. 
                GUIWdWeaponThrowable wdWeapon = item.GetComponent<GUIWdWeaponThrowable>();

                // Inicializamos la vista correspondiente a esa arma (la vista recoge los datos del item que contiene el arma)
                wdWeapon.Init(elements[i]);
            }

            // Actualizamos la posicion de la grid
            gridView.Reposition();
        }

        // Mostramos la primera arma por defecto, por estetica
        gridView.GetChildList()[0].GetComponent<GUIWdWeaponThrowable>().Show();

        // Actualizar la vista de la Grid por si hay cambios
        RefreshUI();

    }

    // Si actualiza la vista de la Grid
    private void RefreshUI()
    {
        // Every grid child must carry a GUIWdWeaponThrowable component.
        foreach (Transform item in gridView.GetChildList())
        {
            GUIWdWeaponThrowable wd = item.gameObject.GetComponent<GUIWdWeaponThrowable>();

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
