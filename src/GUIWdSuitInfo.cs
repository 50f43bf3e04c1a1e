/*
 * Shows the detail panel for one Suit: name, icon, unlock or upgrade price, equip state, and speed
 * and defense level icons. While enabled, it follows GUIWdSuit.OnShowInfo and opens on
 * ManagerSuit's current suit. Select makes the shown suit current and raises OnEquip so list
 * entries redraw. Buy goes through ManagerBilling, and its callback animates only the icons gained
 * between the suit's previous and current level data. Refresh draws the state and ends with
 * RefreshCurrency, so the price panels are set last.
 */
using UnityEngine;
	
public class GUIWdSuitInfo : MonoBehaviour	
{
	[Header("PROPIEDADES")]
	public UILabel lblName;
	public UILabel lbState;
		
	[Header("PRECIO UPGRADE")]
	public UILabel lbPriceUpgrade;
	public UISprite lbCoinUpgrade;
	
	[Header("PRECIO UNLOCK")]
	public UILabel lbPriceUnlock;
	public UISprite lbCoinUnlock;
	
	[Header("UI")]
	public UISprite spIcon;
	public UISprite spBackgroundState;
	public UISprite spBackgroundUpgrade;
	public UISprite spBackgroundPrice;
	

	[Header("UI LEVEL STATE")]
	public GUIWdLevelIcon[] spIconSpeed;
	public GUIWdLevelIcon[] spIconDefense;

	
	[Header("PANELES DE INTERACCION")]
	public UIWidget wdPrice;
	public UIWidget wdUpgrade;
	public UIWidget wdState;	
	/// <summary>
	/// The suit being shown, set by ShowInfo; every other method reads it.
	/// </summary>
	private Suit element;

	public delegate void EquipCallBack(Suit suit);
	public static event EquipCallBack OnEquip;
		
	void OnEnable(){
		GUIWdSuit.OnShowInfo += ShowInfo;		
		ShowInfo(Singleton<ManagerSuit>.instance.currentSuit);
	}				
					
	void OnDisable(){		
		GUIWdSuit.OnShowInfo -= ShowInfo;		
	}
	
	public void ShowInfo(Suit element){
		this.element = element;
		Refresh();
	}
	
	public void Select(){
		// SetCurrent runs before the event so listeners comparing ids against currentSuit already
		// see this suit; Refresh then draws this panel as equipped.
		Singleton<ManagerSuit>.instance.SetCurrent(element);
		OnEquip(element);
		Refresh();
		Singleton<ManagerAudio>.instance.clipsController.PlayEquipSuitClick();
	}
	
	public void Buy(){				
		Singleton<ManagerBilling>.instance.Buy(_BuyCallback,element,element.price);		
	}
	
	void _BuyCallback(){
		if(Singleton<ManagerTutorial>.instance!=null){
			Singleton<ManagerTutorial>.instance.mainTutorial.NextStep();
		}
		element.Load();
		// Equip state comes from comparing ids with ManagerSuit's current suit, not from a flag on
		// the suit.
		bool isSelected = element.id == Singleton<ManagerSuit>.instance.currentSuit.id;
		if(isSelected){
			DrawEquip();
		}else{
			DrawUnequip();
		}		
		
		// Refresh redraws every icon with its tween disabled, so the upgrade effects below must
		// start after it.
		Refresh();
		
		// A null previous means every icon below the current stat counts as newly gained.
		SuitLevelData previous = element.previousLevelData;
		SuitLevelData current = element.currentLevelData;
		
		// An icon animates only if it was off before and is on now. Going from statusDefense 1 to
		// 3 animates indices 1 and 2 and leaves index 0 still.
		for(int i =0,L = spIconDefense.Length; i < L;i++){
			if(previous == null || previous.statusDefense <= i){
				if(current.statusDefense > i){
					spIconDefense[i].UpgradeEffect(isSelected);
				}
			}
		}
		
		for(int i =0,L = spIconSpeed.Length; i < L;i++){
			if(previous == null || previous.statusSpeed <= i){
				if(current.statusSpeed > i){
					spIconSpeed[i].UpgradeEffect(isSelected);
				}
			}
		}
	}
	
	public void Refresh(){						
		spIcon.spriteName = element.id;
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);
		// The unlock price is written in every state. Unlocked suits also show the upgrade panel
		// unless isHigh holds, and their icons are lit from currentLevelData.
		lbPriceUnlock.text = element.price.amount.ToString("N0",Singleton<GUIUtilsManager>.instance.ci);			
		if(element.unlock){	
			bool isSelected = element.id == Singleton<ManagerSuit>.instance.currentSuit.id;							
			if(isSelected){						
				DrawEquip();
			}else{
				DrawUnequip();					
			}
			
			if(!element.isHigh()){
				NGUITools.SetActive(wdUpgrade.gameObject, true);
			}			
			
			SuitLevelData level = element.currentLevelData;
			for(int i =0,L = spIconSpeed.Length; i < L;i++){
				spIconSpeed[i].Active(level.statusSpeed > i,isSelected);
			}
			
			for(int i =0,L = spIconDefense.Length; i < L;i++){
				spIconDefense[i].Active(level.statusDefense > i,isSelected);
			}
		}else{
			DrawLock();
		}
		RefreshCurrency();
	}
	
	/// <summary>
	/// Unlocked suits use the upgrade widgets and locked ones the unlock widgets, with the upgrade
	/// panel hidden at isHigh. A price turns gold when the HARD balance is at least the price: a
	/// balance of 100 against a price of 100 is gold, and 99 is grey.
	/// </summary>
	void RefreshCurrency(){
		if(element.unlock){
			if(element.isHigh()){
				NGUITools.SetActive(wdUpgrade.gameObject, false);
			}else{
				lbPriceUpgrade.text = element.price.amount.ToString("N0",Singleton<GUIUtilsManager>.instance.ci);			
				NGUITools.SetActive(wdUpgrade.gameObject, true);			
				if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount){
					lbPriceUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGrey;
					lbCoinUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGrey;
					spBackgroundUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGrey;
				}else{
					lbPriceUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGold;
					lbCoinUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGold;
					spBackgroundUpgrade.color = Singleton<GUIUtilsManager>.instance.itemGold;
				}
			}
		}else{
			lbPriceUnlock.text = element.price.amount.ToString("N0",Singleton<GUIUtilsManager>.instance.ci);
			if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount){
				lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGrey;
				lbCoinUnlock.color = Singleton<GUIUtilsManager>.instance.itemGrey;
				spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			}else{			
				// Only the affordable locked case replaces the Lock text that DrawLock set.
				lbState.text = Singleton<ManagerLanguage>.instance.GetText("Unlock");
				lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
				lbCoinUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
				spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGold;
			}
		}
	}
	
	/// <summary>
	/// Greys every icon and shows only the price panel, hiding both the upgrade and state panels.
	/// </summary>
	private void DrawLock(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Lock");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		
		for(int i =0,L = spIconSpeed.Length; i < L;i++){
			spIconSpeed[i].Active(false,false);
		}
		
		for(int i =0,L = spIconDefense.Length; i < L;i++){
			spIconDefense[i].Active(false,false);
		}
		
		NGUITools.SetActive(wdPrice.gameObject, true);				
		NGUITools.SetActive(wdUpgrade.gameObject, false);
		NGUITools.SetActive(wdState.gameObject, false);
	}
	
	private void DrawEquip(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Equipado");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		NGUITools.SetActive(wdPrice.gameObject, false);				
		NGUITools.SetActive(wdState.gameObject, true);
	}
	
	/// <summary>
	/// Same as DrawEquip, but with the Equipar text key and blue colours.
	/// </summary>
	private void DrawUnequip(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Equipar");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		NGUITools.SetActive(wdPrice.gameObject, false);				
		NGUITools.SetActive(wdState.gameObject, true);
	}	
}
