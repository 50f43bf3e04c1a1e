using UnityEngine;
using static Build;

/// <summary>The popups the scenes share: the billing notices and the in-game message.</summary>
public static class Popups
{
	/// <summary>BillingNotification on a scene's UI camera, with the not-enough-coins and purchase popups.</summary>
	public static BillingNotification Billing(GameObject cam) => Add<BillingNotification>("BillingNotification", cam, b =>
	{
		b.pnNotEnought = Prefab<GUIWdNotifyNotCurrency>("pnNotEnought");
		b.pnBuyRightMarket = Prefab<GUIWdPurchaseFinishController>("pnBuyRightMarket");
		b.pnBuyWrongMarket = Prefab<GUIWdPurchaseFinishController>("pnBuyWrongMarket");
	});

	/// <summary>The message popup of GameNotificationController: a title and an icon.</summary>
	public static GameObject Notification() => Prefab("pnNotification", p =>
	{
		Add<UILabel>("lblTitle", p);
		Add<UISprite>("spIcon", p);
	});
}
