/*
 * A shared singleton gives UI scripts a colour palette, glyph constants, a culture for number
 * formatting and two animation helpers. The helpers start coroutines on this manager that step a
 * label's number or a sprite's fill from a start value to start plus a delta over a duration, and
 * then set the exact final value. Other panels read the colours and the culture through the
 * singleton instance, so OnEnable must have run before they format prices.
 */
using UnityEngine;
using System.Collections;
using System.Globalization;

public class GUIUtilsManager : Singleton<GUIUtilsManager> {

	public const string lockIcon = "B";
	public const string unlockIcon = "b";
	public const string stick = "Y";

	public CultureInfo ci;

	[Header("UI")]
	public Color buttons;

	[Header("Fade")]
	public Color fadePopUp = new Color(0f, 0f, 0f, 0.92156862745098f);

	[Header("Base")]
	public Color white = new Color(250f/255f, 250f/255f, 250f/255f);
	public Color black = new Color(10f/255f, 10f/255f, 10f/255f);

	[Header("Achivement")]
	public Color targetLock = new Color(90f/255f, 90f/255f, 90f/255f);
	public Color targetUnlock = new Color(0.000076893506f, 152f/255f, 0f);
	public Color targetComplete = new Color(0f, 81f/255f, 174f/255f);

	[Header("Daily Gift")]
	public Color giftWaiting = new Color(90f/255f, 90f/255f, 90f/255f);
	public Color giftClaimed = new Color(0.000076893506f, 152f/255f, 0f);
	public Color giftCurrent = new Color(0f, 81f/255f, 174f/255f);
	public Color giftUnasigned = new Color(0f, 81f/255f, 174f/255f);

	[Header("GooglePlayGames")]
	public Color googleUserDisconnected = new Color(161f/255f, 161f/255f, 161f/255f);
	public Color leaderboardsConnected = new Color(15f/255f, 186f/255f, 10f/255f);
	public Color achievmentConnected = new Color(195f/255f, 0f, 206f/255f);
	public Color cloudConnected = new Color(161f/255f, 161f/255f, 161f/255f);
	public Color cloudConnectedText = new Color(161f/255f, 161f/255f, 161f/255f);

	[Header("States")]
	public Color itemGrey = new Color(124f/255f, 124f/255f, 124f/255f);
	public Color itemBlue = new Color(28f/255f, 135f/255f, 202f/255f);
	public Color itemGreen = new Color(43f/255f, 105f/255f, 6f/255f);
	public Color itemGreenLight = new Color(71f/255f, 185f/255f, 4f/255f);
	public Color itemGold = new Color(208f/255f, 210f/255f, 59f/255f);

	//Events Unity
	void OnEnable () {
		// Callers format prices with "N0" and this culture, so group separators come from it; ci
		// stays null until this runs.
		ci = new CultureInfo("is-IS", false);
	}

	/// <summary>
	/// Any currency other than HARD or ALL gets an empty sprite name.
	/// </summary>
	public static string GetIconNameByCurrency(CurrencyType currency) {
		switch(currency) {
			case CurrencyType.HARD:
				return "IconCoin";
			case CurrencyType.ALL:
				return "IconGemmeAll";
			default:
				return string.Empty;
		}
	}

	//Indicator CurrencyActions
	public void ChangeCurrencyEffect(UILabel lblCurrency, int current, int amountToGive, string endFormat = "", string firstFormat = "", float duration = 2) {
		// The coroutine runs on this manager, not on the label's object, so it stops if this
		// manager is disabled, whatever happens to the label.
		StartCoroutine(CountTo(lblCurrency, current, amountToGive, endFormat, firstFormat, duration));
	}

	private IEnumerator CountTo(UILabel lblCurrency, int current, int amountToGive, string endFormat = "", string firstFormat = "", float duration = 2) {
		int start = current;
		int target = current + amountToGive;

		float timer = 0f;

		// Example: current 100, amountToGive 50, duration 2; at timer 1 progress is 0.5 and the
		// label shows 125. The int cast truncates between whole values. Unscaled time keeps the
		// count running when timeScale is 0. A duration of 0 or less skips the loop.
		while(timer < duration) {
			float progress = timer / duration;
			lblCurrency.text = firstFormat + ((int)Mathf.Lerp(start, target, progress)).ToString() + endFormat;
			yield return null;
			// The timer advances after the yield, so the first frame always shows the start value.
			timer += Time.unscaledDeltaTime;
		}

		// The loop exits before progress reaches 1, so this line is what puts the exact target on
		// the label.
		lblCurrency.text = firstFormat + target.ToString() + endFormat;
	}

	public void ChangeFillEffect(UISprite spFillBar, float current, float amountToGive, float duration = 2) {
		StartCoroutine(ChangeFillEffectCoroutine(spFillBar, current, amountToGive, duration));
	}

	private IEnumerator ChangeFillEffectCoroutine(UISprite spFillBar, float current, float amountToGive, float duration) {
		float start = current;
		float target = current + amountToGive;

		float timer = 0f;

		while(timer < duration) {
			float progress = timer / duration;
			// Mathf.Lerp clamps progress to 0..1, but target itself is not clamped here, so start
			// plus delta can leave the normal fill range.
			spFillBar.fillAmount = Mathf.Lerp(start, target, progress);
			yield return null;
			timer += Time.unscaledDeltaTime;
		}

		spFillBar.fillAmount = target;
	}
}
