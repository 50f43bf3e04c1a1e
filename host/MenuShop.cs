using System;
using UnityEngine;
using static Build;

/// <summary>The shop panel: the currency packs and remove-ads rows and the offers.</summary>
public static class MenuShop
{
	public static GameObject Build(GameObject parent)
	{
		GameObject panel = Go("panelShop", parent);
		GameObject grid = Add<GUIPnShopMarket>(panel).gridView.gameObject;
		foreach (CurrencyPackType type in Enum.GetValues(typeof(CurrencyPackType)))
			if (type != CurrencyPackType.NONE) Add<GUIWdShopMarket>("wdPack" + type, grid, w => w.type = type);
		Add<GUIWdShopMarketNoConsumible>("wdRemoveAds", grid, w => w.type = CurrencyNoConsumbileType.ADS);
		// The offer: the bundle's countdown, icon, discount and title, or the placeholder while there is none.
		Add<GUIWdBundle>("pnBundle", panel, b =>
		{
			b.wdBundle = Add<UIWidget>("wdBundle", b.gameObject);
			foreach (string f in new[] { "lbCrono", "lbDiscount", "lbTitle" }) Set(b, f, Add<UILabel>(f, b.wdBundle.gameObject));
			b.spIcon = Add<UISprite>("spIcon", b.wdBundle.gameObject);
			b.wdOffer = Add<UIWidget>("wdOffer", b.gameObject);
			Label("lblNoOffer", b.wdOffer.gameObject, "NEW OFFERS SOON");
			b.pnPopUpCurrentOffert = Prefab<GUIWdBundlePopUp>("pnBundlePopUp");
		});
		return panel;
	}
}
