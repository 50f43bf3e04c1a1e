/*
 * Checks two views. The suit preview camera is on only while the arsenal's suit tab shows, and it
 * then has the viewport rectangle and size printed by Play.Show. The coin count and fill effects
 * reach their targets while the game is paused.
 */
using UnityEngine;
using Xunit;

public class ViewTests
{
	[Fact]
	public void The_viewport_camera_fits_the_suit_tab_markers_and_is_off_while_they_are_hidden()
	{
		Play.Start();
		Camera cam = GameObject.Find("CameraSuitPreview").GetComponent<Camera>();
		Assert.False(cam.enabled);
		Play.Input("tap MainMenu GoToConf");
		Assert.Contains("CameraSuitPreview (camera 0.25 0.167 0.25 0.667, size 1)", Play.Show());
		Play.Input("tap panelArsenal GoToEnemys");
		Assert.False(cam.enabled);
		Assert.DoesNotContain("CameraSuitPreview", Play.Show());
		Play.NoExceptions();
	}

	[Fact]
	public void The_count_and_fill_effects_reach_their_exact_targets_over_the_duration_while_the_game_is_paused()
	{
		Play.Start();
		UILabel coins = GameObject.Find("lblCoins").GetComponent<UILabel>();
		UISprite bar = GameObject.Find("spBackground").GetComponent<UISprite>();
		// The game stays paused for both effects, and the time scale is still 0 when they end.
		GamePlayEvents.GamePause();
		Singleton<GUIUtilsManager>.instance.ChangeCurrencyEffect(coins, 100, 50, " coins", "x", 2f);
		Singleton<GUIUtilsManager>.instance.ChangeFillEffect(bar, 0.2f, 0.5f, 1f);
		Engine.Run(1f, Program.STEP);
		// Substring skips the "x" prefix and takes three digits. Halfway through 2 s, the count
		// from 100 toward 150 is near 125.
		int half = int.Parse(coins.text.Substring(1, 3));
		Assert.InRange(half, 120, 130);
		// The fill starts at 0.2 and adds 0.5 over 1 s, so it stands at exactly 0.7 after the
		// first second.
		Assert.Equal(0.7f, bar.fillAmount);
		Engine.Run(1.1f, Program.STEP);
		Assert.Equal("x150 coins", coins.text);
		Assert.Equal(0f, Time.timeScale);
		GamePlayEvents.GamePauseEnd();
		Play.NoExceptions();
	}
}
