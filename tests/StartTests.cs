/*
 * Checks the start scene: the company splash shows first, the game splash replaces it after 0.6 s
 * of engine steps, and two seconds later the main menu opens with 0 coins and the economy data
 * loaded.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void The_start_scene_turns_the_splash_and_opens_the_main_menu()
	{
		Play.Start(0.5f);
		Assert.Contains("Splash/pnSplashCompany/lblCompany", Play.Show());
		Engine.Run(0.6f, Program.STEP);
		string splash = Play.Show();
		Assert.Contains("Splash/pnSplashGame/lblTitle", splash);
		Assert.DoesNotContain("pnSplashCompany", splash);
		Play.Input("wait 2");
		string menu = Play.Show();
		Assert.Contains("MainMenu/panelMain/Coins/lblCoins: 0", menu);
		Assert.Contains("btnPlay/lblCaption: PLAY", menu);
		Assert.DoesNotContain("Splash", menu);
		Assert.NotNull(Singleton<EconomyManager>.instance.suitDAO);
		Play.NoExceptions();
	}
}
