using UnityEngine;
using static Build;

/// <summary>
/// 1MainMenu: the managers whose OnEnable reads the economy data (loaded once EconomyManager has
/// started), then the menu: GUIWdMainController with its six panels, its buttons, the coins, the
/// testing panel and the billing popups.
/// </summary>
public static class MainMenuScene
{
	public static void Build()
	{
		Add<ManagerSuit>(Go("ManagerSuit"), MenuArsenal.Suits);
		Add<ManagerWeapon>(Go("ManagerWeapon"), GamePrefabs.Weapons);
		Add<ManagerEnemy>(Go("ManagerEnemy"), GamePrefabs.Enemies);
		Add<ManagerScore>(Go("ManagerScore"));
		Add<ManagerDailyGift>(Go("ManagerDailyGift"));
		ManagerTutorial tutorial = Add<ManagerTutorial>(Go("ManagerTutorial"));
		Add<GameNotificationController>(Go("GameNotificationController"), g => g.pnNotification = Popups.Notification());
		Add<ManagerAds>(Go("ManagerAds"), a =>
		{
			a.pnInterstitialPurchase = Prefab<GUIWdCustomAds>("pnCustomAds");
			a.pnBanner = Prefab<GUIWdCustomBanner>("pnCustomBanner");
			a.pnNoAdsAvailable = Prefab("pnNoAdsAvailable", p => Add<GUIWdClosePopUp>(p, c => { c.pnPopUp = p; Label("lblMessage", p, "No videos left today"); }));
		});
		Add<ManagerTime>(Go("ManagerTime"));

		GameObject cam = UIRoot();
		Popups.Billing(cam);
		GameObject menu = Go("MainMenu", cam);
		GameObject main = Go("panelMain", menu);
		Add<GUICoinInfo>("Coins", main, c => c.type = CurrencyType.HARD);
		GameObject buttons = Go("Buttons", main);
		Add<GUIWdMainController>(menu, m =>
		{
			m.panelMain = main;
			m.panelArsenal = MenuArsenal.Build(menu);
			m.panelAchievement = MenuAchievements.Build(menu);
			m.panelShop = MenuShop.Build(menu);
			m.panelWatchVideo = Go("panelWatchVideo", menu);
			Add<GUIWdCoinsByVideo>("wdCoinsByVideo", m.panelWatchVideo);
			m.panelConfiguration = MenuConfiguration.Build(menu);
			m.btnBack = Go("btnBack", menu);
			Label("lblCaption", m.btnBack, "BACK");
			m.btnPlay = Button("btnPlay", buttons, "PLAY");
			m.btnArsenal = Button("btnArsenal", buttons, "ARSENAL");
			m.btnShop = Button("btnShop", buttons, "SHOP");
			m.btnConfiguration = Button("btnConfiguration", buttons, "SETTINGS");
			m.btnDailyGift = Go("btnDailyGift", buttons);
			Label("lblCaption", m.btnDailyGift, "GIFT");
		});
		// The testing panel (development builds): its button opens pnTesting, whose buttons call GUIWdTesting.
		Add<GUIWdTesting>("Testing", cam, t =>
		{
			Label("lblCaption", Go("btnOpenPanelTesting", t.gameObject), "TEST");
			t.pnTesting = Go("pnTesting", t.gameObject);
			foreach (string b in new[] { "GiveCoin +100", "GiveCoin500 +500", "GiveCoin1000 +1000", "SimulateNewDay NEW DAY", "EnableNextGift NEXT GIFT" })
				Label("lblCaption", Go("btn" + b.Split(' ')[0], t.pnTesting), b.Substring(b.IndexOf(' ') + 1));
		});
		MenuTutorial.Build(tutorial, menu);
		MenuViewport.Build(menu);
	}
}
