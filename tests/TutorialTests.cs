/*
 * Checks that the main tutorial moves step by step through the arsenal, suit, enemies and
 * daily-mission screens. It also checks that a menu rebuilt after a game shows the current step
 * and that a finished tutorial stays finished across a restart on the same prefs file. A second
 * test walks the intro popup's pages and the coin animation on its second page.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class TutorialTests
{
	[Fact]
	public void The_tutorial_advances_from_the_arsenal_shows_in_a_new_menu_and_stays_finished_after_a_restart()
	{
		string prefs = Play.PrefsFile();
		Play.Start(prefs);
		Assert.Contains("panelMain/stepArsenal: Open the ARSENAL", Play.Show());
		// A game and back: the menu built again shows the step the tutorial is at.
		Play.Input("tap MainMenu GoToPlay");
		Play.Input("wait 2");
		// Loading the menu scene directly returns from the game, so the menu is built again before
		// the step is checked.
		Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
		Play.Input("wait 2");
		Assert.Contains("panelMain/stepArsenal: Open the ARSENAL", Play.Show());
		Play.Input("tap MainMenu GoToConf");
		string arsenal = Play.Show();
		Assert.Contains("panelPlayerSuit/stepSuit: Choose a suit", arsenal);
		Assert.DoesNotContain("stepArsenal", arsenal);
		// Each action advances it one step.
		Play.Input("tap traje_rojo TutorialStep");
		Assert.Contains("panelPlayerSuit/stepSuitBuy: Buy it", Play.Show());
		Play.Input("tap panelArsenal GoToEnemys");
		Assert.Contains("panelArsenal/stepEnemys: Now the ENEMIES tab", Play.Show());
		Play.Input("tap MainMenu GoToAchievment");
		Play.Input("tap panelAchievement GoToDailyMission");
		Assert.Contains("panelDailyMission/stepDailyMission: Complete the day's missions to earn coins", Play.Show());
		// Closed, the daily missions step is not shown again.
		Singleton<ManagerTutorial>.instance.CloseInfoDailyMission();
		Play.Input("tap panelAchievement GoToAchievment");
		Play.Input("tap panelAchievement GoToDailyMission");
		Assert.DoesNotContain("stepDailyMission", Play.Show());

		// The rows and purchases advance it as the tabs do, to its end.
		Tutorial main = Singleton<ManagerTutorial>.instance.mainTutorial;
		while (main.currentStep < main.steps.Length) main.NextStep();
		Play.Input("tap MainMenu GoToConf");
		Assert.DoesNotContain("/step", Play.Show());
		// Quitting and restarting on the same prefs file shows whether the finished step was
		// saved.
		Play.Input("quit");
		Play.Start(prefs);
		Play.Input("tap MainMenu GoToConf");
		Play.Input("tap panelArsenal GoToWeaponGun");
		Assert.DoesNotContain("/step", Play.Show());
		Assert.Equal(main.steps.Length, Singleton<ManagerTutorial>.instance.mainTutorial.currentStep);
		Play.NoExceptions();
		File.Delete(prefs);
	}

	[Fact]
	public void The_intro_popup_shows_step_two_with_the_coins_animated_then_hides_its_canvas()
	{
		Play.Start();
		Assert.Contains("PopUpInicio/popUp1", Play.Show());
		Play.Input("tap PopUpInicio PopUpSiguiente");
		string two = Play.Show();
		Assert.Contains("PopUpInicio/popUp2", two);
		Assert.DoesNotContain("popUp1", two);
		PopUpInicioController popUp = Object.FindObjectOfType<PopUpInicioController>();
		// Reaching page two fires the coins animator's trigger exactly once. The single trigger
		// still present after closing shows that the later pages add none.
		Assert.Equal(new[] { "animar" }, popUp.imgCoins.GetComponent<Animator>().triggers);
		Play.Input("tap PopUpInicio PopUpSiguiente");
		Play.Input("tap PopUpInicio PopUpSiguiente");
		Assert.DoesNotContain("PopUpInicio", Play.Show());
		// Leaving the last page disables the canvas itself as well as hiding the popup.
		Assert.False(popUp.popUpCanvas.enabled);
		Assert.Single(popUp.imgCoins.GetComponent<Animator>().triggers);
		Play.NoExceptions();
	}
}
