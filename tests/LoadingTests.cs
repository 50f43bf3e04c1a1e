/*
 * Counts the loading windows shown during main and additive scene loads and checks that the back
 * key acts only once they have closed.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

public class LoadingTests
{
	/// <summary>
	/// In the pattern each "." matches any character, so the three dots match any three characters.
	/// </summary>
	static int Windows() => Regex.Matches(Play.Show(), "wdLoading/lblLoading: Loading...").Count;

	[Fact]
	public void The_loading_windows_hold_the_back_key_until_the_main_scene_has_loaded()
	{
		Play.Start();
		Play.Input("tap MainMenu GoToPlay");
		// One window shows right after the tap; a second later it is closed and the game scene is
		// current.
		Assert.Equal(1, Windows());
		Play.Input("wait 1");
		Assert.Equal(0, Windows());
		Assert.Equal(MainScene.GAME, Singleton<ManagerScenes>.instance.GetCurrentMainScene());
		Assert.DoesNotContain("MainMenu", Play.Show());

		// The additive loads: a loading window, then the loading scene asked for, over the menu.
		Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
		Play.Input("wait 2");
		Play.Input("tap MainMenu GoToConf");
		AditiveScene loading = new AditiveScene(AdvScene.LOADING);
		Singleton<ManagerScenes>.instance.LoadAditiveScene(loading, true);
		Play.Input("wait 0.5");
		// The additive load is done, yet a window is still up, so back leaves the arsenal panel
		// open.
		Assert.Equal(2, Windows());
		Assert.True(loading.asyncOperation.isDone);
		Play.Input("back");
		Assert.Contains("MainMenu/panelArsenal", Play.Show());
		Singleton<ManagerScenes>.instance.LoadMainScene(MainScene.MAIN_MENU);
		Play.Input("wait 1");
		Assert.Equal(0, Windows());
		// Once no window remains, back closes the arsenal panel and returns to the main panel.
		Play.Input("tap MainMenu GoToConf");
		Play.Input("back");
		string menu = Play.Show();
		Assert.Contains("MainMenu/panelMain", menu);
		Assert.DoesNotContain("panelArsenal", menu);
		Play.NoExceptions();
	}
}
