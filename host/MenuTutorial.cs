using UnityEngine;
using UnityEngine.UI;
using static Build;

/// <summary>
/// The menu's tutorial: the step objects of ManagerTutorial (hints, hidden until it shows them) on the
/// main panel, the arsenal tabs and the daily missions tab, and the intro popup on its own canvas.
/// </summary>
public static class MenuTutorial
{
	public static void Build(ManagerTutorial manager, GameObject menu)
	{
		Transform m = menu.transform;
		GameObject main = m.Find("panelMain").gameObject, arsenal = m.Find("panelArsenal").gameObject;
		GameObject suit = Panel(m, "panelPlayerSuit"), enemys = Panel(m, "panelEnemys");
		GameObject gun = Panel(m, "panelWeaponGun"), throwable = Panel(m, "panelWeaponThrowable");
		// In the order the calls advance it: opening the arsenal, each tab, a row's TutorialStep and a
		// purchase once each.
		manager.mainTutorial.steps = new[]
		{
			Step(main, "stepArsenal", "Open the ARSENAL"),
			Step(suit, "stepSuit", "Choose a suit"), Step(suit, "stepSuitBuy", "Buy it"), Step(arsenal, "stepEnemys", "Now the ENEMIES tab"),
			Step(enemys, "stepEnemy", "Choose an enemy"), Step(enemys, "stepEnemyBuy", "Unlock it"), Step(arsenal, "stepGuns", "Now the GUNS tab"),
			Step(gun, "stepGun", "Choose a gun"), Step(gun, "stepGunBuy", "Upgrade it"), Step(arsenal, "stepThrowables", "Now the THROWABLES tab"),
			Step(throwable, "stepThrowable", "Choose a throwable"), Step(throwable, "stepThrowableBuy", "Upgrade it"),
		};
		GameObject daily = m.Find("panelAchievement/panelDailyMission").gameObject;
		GameObject info = Step(daily, "stepDailyMission", "Complete the day's missions to earn coins");
		// Its close button; the scene's inspector would point it at ManagerTutorial.CloseInfoDailyMission, a manager that typed input does not reach.
		Label("lblCaption", Go("btnClose", info), "OK");
		manager.infoDailyMission.steps = new[] { info };

		Add<PopUpInicioController>(Go("PopUpInicio"), p =>
		{
			p.popUpCanvas = p.gameObject.AddComponent<Canvas>();
			p.popUp1 = Label("popUp1", p.gameObject, "Welcome! Shoot the zombies and pick up their coins").gameObject;
			p.popUp2 = Label("popUp2", p.gameObject, "Spend your coins in the ARSENAL").gameObject;
			p.imgCoins = Add<Image>("imgCoins", p.popUp2);
			p.imgCoins.gameObject.AddComponent<Animator>();
		});
	}

	static GameObject Panel(Transform menu, string name) => menu.Find("panelArsenal/" + name).gameObject;

	static GameObject Step(GameObject parent, string name, string text)
	{
		GameObject step = Label(name, parent, text).gameObject;
		step.SetActive(false);
		return step;
	}
}
