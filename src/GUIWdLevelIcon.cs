/*
 * One stat level pip, made of a base sprite and a hover sprite that each carry a TweenScale;
 * Active sets a still look, UpgradeEffect lights it and plays both tweens.
 */
using UnityEngine;

public class GUIWdLevelIcon : MonoBehaviour{
	public UISprite spIcon;
	public UISprite spIconHover;
	
	/// <summary>
	/// Inactive pips turn grey and hide the hover sprite. The tweens are disabled so a redraw stops
	/// any running upgrade animation.
	/// </summary>
	public void Active(bool isActive,bool isSelected = false){
		if(isActive){
			UpdateColor(isSelected);
			NGUITools.SetActive(spIconHover.gameObject, true);
		}else{
			spIcon.color = Singleton<GUIUtilsManager>.instance.itemGrey;
			NGUITools.SetActive(spIconHover.gameObject, false);
		}
		spIcon.GetComponent<TweenScale>().enabled = false;
		spIconHover.GetComponent<TweenScale>().enabled = false;
	}
	
	public void UpgradeEffect(bool isSelected){
		UpdateColor(isSelected);
		NGUITools.SetActive(spIconHover.gameObject, true);
		spIcon.GetComponent<TweenScale>().enabled = true;
		spIconHover.GetComponent<TweenScale>().enabled = true;
		spIcon.GetComponent<TweenScale>().PlayForward();
		spIconHover.GetComponent<TweenScale>().PlayForward();
	}
	
	void UpdateColor(bool isSelected){
		if(isSelected){
			spIcon.color = Singleton<GUIUtilsManager>.instance.itemGreen;
			spIconHover.color = Singleton<GUIUtilsManager>.instance.itemGreen;
		}else{
			spIcon.color = Singleton<GUIUtilsManager>.instance.itemBlue;
			spIconHover.color = Singleton<GUIUtilsManager>.instance.itemBlue;
		}
	}
}
