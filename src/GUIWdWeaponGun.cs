/*
 * Draws one gun entry in a weapon list and raises the static OnShowInfo event so a detail panel
 * can show it. Init stores the gun and draws it. While enabled, the entry redraws on
 * GUIWdWeaponGunInfo.OnEquip and on currency balance changes, reloading the gun first in the
 * latter case. Refresh picks the equipped look when the gun id matches ManagerWeapon's current
 * gun, the unequipped look otherwise, and the locked look when the gun is not unlocked.
 */
using UnityEngine;

public class GUIWdWeaponGun : MonoBehaviour{
	public delegate void ShowInfoCallBack(GunWeapon weapon);
	public static event ShowInfoCallBack OnShowInfo;
	
	[Header("PROPIEDADES")]
	public UILabel lblName;
	public UILabel lbState;
	public UILabel lbStateIcon;
	
	[Header("PRECIO")]
	public UILabel lbPrice;
	public UISprite lbCoin;
	
	[Header("UI")]
	public UISprite spIcon;
	public UISprite spBackground;
	public UISprite spBackgroundState;
	
	[Header("PANELES DE INTERACCION")]
	public UIWidget wdPrice;	
	/// <summary>
	/// Set only by Init; the handlers and Refresh read it, so Init must run before either event
	/// arrives.
	/// </summary>
	private GunWeapon element;
	
	void OnEnable(){		
		GUIWdWeaponGunInfo.OnEquip += OnEquip;
		BillingEvents.OnCurrencyBalanceChanged += OnCurrencyBalanceChanged;
	}
	
	void OnDisable(){
		GUIWdWeaponGunInfo.OnEquip -= OnEquip;
		BillingEvents.OnCurrencyBalanceChanged -= OnCurrencyBalanceChanged;
	}
		
	public void Init(GunWeapon element){
		this.element = element;
		Refresh();
	}
	
	void OnCurrencyBalanceChanged(CurrencyType currency){
		// Reloading first lets the unlock state and price follow the new balance.
		element.Load();		
		Refresh();
	}
	
	void OnEquip(GunWeapon weapon){
		Refresh();
	}
		
	/// <summary>
	/// Both methods skip the event when nobody listens; only ShowInfo plays the click sound.
	/// </summary>
	public void ShowInfo(){
		Singleton<ManagerAudio>.instance.clipsController.PlayButtonClickSelect();
		if(OnShowInfo!=null) OnShowInfo(element);
	}
	
	public void Show(){
		if(OnShowInfo!=null) OnShowInfo(element);
	}

	void TutorialStep(){
		if(Singleton<ManagerTutorial>.instance!=null){
			Singleton<ManagerTutorial>.instance.mainTutorial.NextStep();
		}
	}
	
	public void Refresh(){
		spIcon.spriteName = element.id;
		lblName.text = Singleton<ManagerLanguage>.instance.GetText(element.id);
		// At isHigh the price text is left as it was.
		if(!element.isHigh()){
			lbPrice.text = element.price.amount.ToString("N0",Singleton<GUIUtilsManager>.instance.ci);
		}
		
		if(element.unlock){						
			if(element.id == Singleton<ManagerWeapon>.instance.currentGun.id){
				DrawEquip();
			}else{
				DrawUnequip();
			}
		}else{
			DrawLock();
		}
	}
	
	/// <summary>
	/// Price and coin stay grey either way. The HARD balance only decides whether lbStateIcon shows
	/// GUIUtilsManager.unlockIcon in gold or stays empty.
	/// </summary>
	private void DrawLock(){
		lbState.text = "LOCKED";
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		spBackground.color = Singleton<GUIUtilsManager>.instance.itemGrey;		
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGrey;
		
		if(Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) < element.price.amount){
			lbPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbStateIcon.text = string.Empty;
		}else{		
			lbPrice.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbCoin.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemGold;
			lbStateIcon.text = GUIUtilsManager.unlockIcon;
		}
		NGUITools.SetActive(wdPrice.gameObject, true);			
	}
	
	/// <summary>
	/// The state icon is cleared and then set only when the gun is below isHigh and affordable, so
	/// each redraw starts empty. Unlike the suit entry, this method leaves the price colour
	/// unchanged.
	/// </summary>
	private void DrawEquip(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("Equipado");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		spBackground.color = Singleton<GUIUtilsManager>.instance.itemGreenLight;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		NGUITools.SetActive(wdPrice.gameObject, false);					
		lbStateIcon.text = string.Empty;
		if(!element.isHigh() && Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) >= element.price.amount){
			lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemGreen;
			lbStateIcon.text = "Z";
		}		
	}
	
	/// <summary>
	/// Blue counterpart of DrawEquip, with the same state icon rule.
	/// </summary>
	private void DrawUnequip(){
		lbState.text = Singleton<ManagerLanguage>.instance.GetText("EquipadoNo");
		lblName.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackground.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		spBackgroundState.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		NGUITools.SetActive(wdPrice.gameObject, false);					
		lbStateIcon.text = string.Empty;
		if(!element.isHigh() && Singleton<ManagerBilling>.instance.GetBalance(CurrencyType.HARD) >= element.price.amount){
			lbStateIcon.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			lbStateIcon.text = "Z";
		}
	}
}
