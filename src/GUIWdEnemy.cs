using UnityEngine;

/// <summary>
/// One enemy row in the shop. It redraws from its element when equipping happens or the balance
/// changes, switching panels on and off rather than recreating them.
/// </summary>
public class GUIWdEnemy : MonoBehaviour
{

    /************************/
    /* PROPIEDADES DE UNITY    */
    /************************/

    // Ref a los labels para aplicar el texto a mostrar dependiendo del estado
    [Header("PROPIEDADES")]
    public UILabel lblName;
    public UILabel lbState;

    /// <summary>
    /// Set to "b" only when a locked enemy is affordable; otherwise it is emptied.
    /// </summary>
    public UILabel lbStateIcon;

    // El precio del item, la cantidad que debemos pagar
    [Header("PRECIO")]
    public UILabel lbPrice;
    public UISprite lbCoin;

    [Header("UI")]
    public UISprite spIcon;
    public UISprite spBackground;
    public UISprite spBackgroundState;

    // PANEL - WIDGET PADRE
    // El panel padre donde estan los elementos a nivel compra
    [Header("PANELES DE INTERACCION")]
    public UIWidget wdPrice;

    /************************/
    /* PROPIEDADES PRIVADAS     */
    /************************/

    private Enemy element;

    /************************/
    /* PROPIEDADES PUBLICAS     */
    /************************/

    // EVENTO
    // Cuando se seleccione para mostrar info, se le lanza este evento a los suscriptores
    public delegate void ShowInfoCallBack(Enemy enemy);
    /// <summary>
    /// Static, so every row raises the same event; subscribers tell rows apart by the enemy passed
    /// in.
    /// </summary>
    public static event ShowInfoCallBack OnShowInfo;

    /************************/
    /* FUNCIONES DE UNITY      */
    /************************/

    void OnEnable()
    {

        ///********************************/
        /// Subscripcion a eventos   
        ///********************************/
        ///
        // Cuando se equipe un enemigo, recargaremos la vista
        GUIWdEnemyInfo.OnEquip += OnEquip;

        // Cuando cambie la cantidad de monedas del jugador, refrescaremos
        BillingEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
        
    }

    void OnDisable()
    {

        ///********************************/
        /// Des-subscripcion a eventos   
        ///********************************/
        GUIWdEnemyInfo.OnEquip -= OnEquip;
        BillingEvents.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;

    }

    /************************/
    /* FUNCIONES PUBLICAS       */
    /************************/

    // Metodo que inicializa la vista del item correspondiente
    public void Init(Enemy element)
    {
        // Recibe el item que contiene el enemigo, recoge la informacion de este para actualizar la vista 
        this.element = element;

        // Actualiza la vista correspondiente al estado del item en el juego
        Refresh();
    }


    /************************/
    /* FUNCIONES PRIVADAS       */
    /************************/

	void OnCurrencyBalanceChanged (CurrencyType currency){
		// The element is reloaded before redrawing, since the locked view depends on both its
		// price and the current balance.
		element.Load();
		Refresh();
	}

    void OnEquip(Enemy enemy)
    {
        // Any equip redraws every row, because equipping one enemy can change the selected state
        // of the others.
        Refresh();
    }

    // Lo actualizaremos el estado de los labels y mostraremos/ocultaremos el panel necesario que contiene las interaccion para el jugador
    // como mucho usaremos activo y des-activo las tecnica para mayor rendimiento. No borrar objetos para no tener overheads
    public void Refresh()
    {
        ///***********/
        /// UI
        ///***********/
        spIcon.spriteName = element.id;
		// element.id serves both as the sprite name and as the language key.
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);
		// "N0" gives thousand separators and no decimals in the GUIUtilsManager culture; for
		// example 1500 becomes "1,500" under an English culture.
		lbPrice.text = element.price.amount.ToString("N0", Singleton<GUIUtilsManager>.instance.ci);

        // Lock state takes priority; selected only matters once the enemy is unlocked.
        if (element.unlock)
        {
            if (element.selected)
                DrawEquip();
            else
                DrawUnequip();
        }
        else
        {
            DrawLock();
        }
    }

    private void DrawLock()
    {
        lbState.text = "LOCKED";
        lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;
        spBackground.color = Singleton<GUIUtilsManager>.instance.itemGrey;
        spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;

        // A balance equal to the price counts as affordable and is drawn in gold.
        if (Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount)
        {
            lbPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
            lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGrey;
            lbStateIcon.text = string.Empty;
        }
        else
        {
            lbPrice.color = Singleton<GUIUtilsManager>.instance.itemGold;
            lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGold;
            lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemGold;
            lbStateIcon.text = GUIUtilsManager.unlockIcon;
        }

        // The price panel is shown only while the enemy is locked; both unlocked states hide it.
        NGUITools.SetActive(wdPrice.gameObject, true);

    }

    private void DrawEquip()
    {
        lbState.text = "EQUIP";
        lblName.color = Singleton<GUIUtilsManager>.instance.itemGreen;
        spBackground.color = Singleton<GUIUtilsManager>.instance.itemGreenLight;
        spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGreen;

        lbStateIcon.text = string.Empty;
        NGUITools.SetActive(wdPrice.gameObject, false);
    }

    private void DrawUnequip()
    {
        lbState.text = "UNEQUIP";
        lblName.color = Singleton<GUIUtilsManager>.instance.itemBlue;
        spBackground.color = Singleton<GUIUtilsManager>.instance.itemBlue;
        spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;


        lbStateIcon.text = string.Empty;
        NGUITools.SetActive(wdPrice.gameObject, false);

    }

    // Cuando pinchemos en cualquier parte del wigdet que no sea un boton estamos mostrando la informacion
    // Y cuando acabemos modificando la vista
    public void ShowInfo()
    {
        // ShowInfo plays a click and is meant for taps; Show raises the same event silently, which
        // the grid uses for its default selection.
        Singleton<ManagerAudio>.instance.clipsController.PlayButtonClickSelect();

        if (OnShowInfo != null)
            OnShowInfo(element);
    }


    public void Show()
    {
        if (OnShowInfo != null)
            OnShowInfo(element);
    }

    private void TutorialStep()
    {
        if (Singleton<ManagerTutorial>.instance != null)
        {
            Singleton<ManagerTutorial>.instance.mainTutorial.NextStep(null);
        }
    }
}
