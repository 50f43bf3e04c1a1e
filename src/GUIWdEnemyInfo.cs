/*
 * Shows the detail panel for one Enemy: its icon, localized name, unlock price, state label and
 * three rows of level icons for damage, speed and defense. While enabled, the panel follows
 * GUIWdEnemy.OnShowInfo and starts on the first entry of ManagerEnemy's enemys list. The chosen
 * enemy is stored in element, which every other method reads. Refresh picks one of three looks:
 * locked, equipped or unequipped. Select toggles the enemy's selected flag and raises OnEquip, and
 * Buy hands the purchase to ManagerBilling, whose callback reloads the enemy and plays the upgrade
 * tween on lit icons.
 */
using UnityEngine;
	
public class GUIWdEnemyInfo : MonoBehaviour	
{
	[Header("PROPIEDADES")]
	public UILabel lblName;
	public UILabel lbState;
	
	[Header("PRECIO")]
	public UILabel lbPriceUnlock;
	public UISprite lbCoin;
	
	[Header("UI")]
	public UISprite spIcon;
	public UISprite spBackgroundState;
	public UISprite spBackgroundPrice;

	[Header("UI LEVEL STATE")]
	public GUIWdLevelIcon[] spIconDamage;
	public GUIWdLevelIcon[] spIconSpeed;
	public GUIWdLevelIcon[] spIconDefense;

	[Header("PANELES DE INTERACCION")]
	public UIWidget wdPrice;
	public UIWidget wdState;	
	/// <summary>
	/// The enemy being shown, set only through ShowInfo, so Select, Buy and Refresh rely on
	/// ShowInfo having run first.
	/// </summary>
	private Enemy element;

	public delegate void EquipCallBack(Enemy enemy);
	/// <summary>
	/// Raised by Select after the selected flag changes, carrying the toggled enemy.
	/// </summary>
	public static event EquipCallBack OnEquip;
		
	void OnEnable(){
		GUIWdEnemy.OnShowInfo += ShowInfo;		
		// Showing an entry right away means the panel is never blank when opened; enemys must hold
		// at least one entry for index 0 to exist.
		ShowInfo(Singleton<ManagerEnemy>.instance.enemys[0]);
	}				
					
	void OnDisable(){		
		GUIWdEnemy.OnShowInfo -= ShowInfo;		
	}
	
	public void ShowInfo(Enemy element){
		this.element = element;
		Refresh();
	}
	
	/// <summary>
	/// An unselected enemy becomes selected, is drawn green and plays a click sound; a selected one
	/// is deselected and drawn blue with no sound. The icons are redrawn afterwards so their colour
	/// follows the new flag.
	/// </summary>
	public void Select(){
		if(!element.selected){
			element.Select(true);		
			DrawEquip();	
			Singleton<ManagerAudio>.instance.clipsController.PlayZombieEquipClick();						
		}else{
			element.Select(false);	
			DrawUnequip();		
		}		
		
		OnEquip(element);
		
		// Icon i is lit when the stat exceeds i, so statusDamage 2 with four icons lights indices
		// 0 and 1 and greys 2 and 3.
		for(int i =0,L = spIconDamage.Length; i < L;i++){
			spIconDamage[i].Active(element.statusDamage > i,element.selected);
		}
		
		for(int i =0,L = spIconSpeed.Length; i < L;i++){
			spIconSpeed[i].Active(element.statusSpeed > i,element.selected);
		}
		
		for(int i =0,L = spIconDefense.Length; i < L;i++){
			spIconDefense[i].Active(element.statusDefense > i,element.selected);
		}
	}
	
	public void Buy(){
		// Nothing is redrawn here; the view changes only when ManagerBilling calls _BuyCallback.
		Singleton<ManagerBilling>.instance.Buy(_BuyCallback,element,element.price);
	}
	
	void _BuyCallback(){
		if(Singleton<ManagerTutorial>.instance!=null){
			Singleton<ManagerTutorial>.instance.mainTutorial.NextStep();
		}
		Singleton<ManagerAudio>.instance.clipsController.PlayZombieEquipClick();	
		// Reloading first makes the stats and selected flag read below reflect the purchase.
		element.Load();
		if(element.selected){
			DrawEquip();
		}else{
			DrawUnequip();
		}
		
		// Every icon lit by the stat gets the tween, not only the level just bought.
		for(int i =0,L = spIconDamage.Length; i < L;i++){
			if(element.statusDamage > i){
				spIconDamage[i].UpgradeEffect(element.selected);
			}
		}
		
		for(int i =0,L = spIconSpeed.Length; i < L;i++){
			if(element.statusSpeed > i){
				spIconSpeed[i].UpgradeEffect(element.selected);
			}
		}
		
		for(int i =0,L = spIconDefense.Length; i < L;i++){
			if(element.statusDefense > i){
				spIconDefense[i].UpgradeEffect(element.selected);
			}
		}
	}
	
	public void Refresh(){						
		spIcon.spriteName = element.id;
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);
		lbPriceUnlock.text = element.price.amount.ToString("N0",Singleton<GUIUtilsManager>.instance.ci);
		
		// Unlocked enemies show equip state and stat icons; locked ones go to DrawLock, which
		// greys all icons.
		if(element.unlock){									
			if(element.selected){
				DrawEquip();
			}else{
				DrawUnequip();
			}
			
			for(int i =0,L = spIconDamage.Length; i < L;i++){
				spIconDamage[i].Active(element.statusDamage > i,element.selected);
			}
			
			for(int i =0,L = spIconSpeed.Length; i < L;i++){
				spIconSpeed[i].Active(element.statusSpeed > i,element.selected);
			}
			
			for(int i =0,L = spIconDefense.Length; i < L;i++){
				spIconDefense[i].Active(element.statusDefense > i,element.selected);
			}
		}else{
			DrawLock();
		}
	}
	
	/// <summary>
	/// The price panel replaces the state panel. The price turns gold when the HARD balance covers
	/// it and grey otherwise, so a price of 50 with a balance of 49 is grey.
	/// </summary>
	private void DrawLock(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Lock");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		NGUITools.SetActive(wdPrice.gameObject, true);				
		NGUITools.SetActive(wdState.gameObject, false);
		
		if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount){
			lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		}else{
			lbPriceUnlock.color = Singleton<GUIUtilsManager>.instance.itemGold;
			lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGold;
			spBackgroundPrice.color = Singleton<GUIUtilsManager>.instance.itemGold;
		}
		
		for(int i =0,L = spIconDamage.Length; i < L;i++){
			spIconDamage[i].Active(false,false);
		}
		
		for(int i =0,L = spIconSpeed.Length; i < L;i++){
			spIconSpeed[i].Active(false,false);
		}
		
		for(int i =0,L = spIconDefense.Length; i < L;i++){
			spIconDefense[i].Active(false,false);
		}
	}
	
	/// <summary>
	/// DrawEquip and DrawUnequip differ only in text key and green versus blue; both hide the price
	/// panel and show the state panel.
	/// </summary>
	private void DrawEquip(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Choosen");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		NGUITools.SetActive(wdPrice.gameObject, false);				
		NGUITools.SetActive(wdState.gameObject, true);
	}
	
	private void DrawUnequip(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Choose");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		NGUITools.SetActive(wdPrice.gameObject, false);				
		NGUITools.SetActive(wdState.gameObject, true);
	}	
}
