/*
 * Static hub for gameplay events: code anywhere calls a raiser method, which invokes the
 * subscribers of the matching static event and does nothing when there are none. The pause pair
 * also sets Time.timeScale before notifying, so listeners already see the new scale. Because the
 * events are static, handlers stay attached across scenes until they unsubscribe.
 */
using UnityEngine;

/// <summary>
/// The game's events, each with its raiser. The game pauses with Time.timeScale at 0.
/// </summary>
public static class GamePlayEvents
{
	public delegate void GameEventCallBack();
	public delegate void PickedCoinCallBack(int amount, GameObject go, CurrencyType currency);

	public static event GameStartCallBack OnGameStart;
	public static event GameOverCallBack OnGameOver;
	public static event GamePauseCallBack OnGamePause;
	public static event GamePauseEndCallBack OnGamePauseEnd;
	public static event GameReloadCallBack OnGameReload;
	public static event GameRevive OnGameRetry;
	public static event GameWinCallBack OnGameWin;
	public static event ChangeGunCallBack OnChangeGun;
	public static event EnemyDestroyCallBack OnEnemyDestroy;
	public static event PickedCoinCallBack OnPickedCoin;
	public static event GameEventCallBack OnShootInGame;
	public static event GameEventCallBack OnShootThrowableInGame;
	public static event GameEventCallBack OnReloadDailyMission;

	public static void GameStart() {
		// An event with no subscribers is null, and invoking it would throw a
		// NullReferenceException, so every raiser checks first.
		if (OnGameStart != null) OnGameStart();
	}

	public static void GameOver() {
		if (OnGameOver != null) OnGameOver();
	}

	public static void GamePause() {
		// A scale of 0 makes Time.deltaTime zero but leaves unscaled time running, so anything
		// driven by unscaledDeltaTime keeps counting.
		Time.timeScale = 0;
		if (OnGamePause != null) OnGamePause();
	}

	public static void GamePauseEnd() {
		// Resuming always restores a scale of 1, whatever the scale was before the pause.
		Time.timeScale = 1;
		if (OnGamePauseEnd != null) OnGamePauseEnd();
	}

	public static void GameReload() {
		if (OnGameReload != null) OnGameReload();
	}

	public static void GameRetry() {
		if (OnGameRetry != null) OnGameRetry();
	}

	public static void GameWin() {
		if (OnGameWin != null) OnGameWin();
	}

	public static void ChangeGun(int position) {
		if (OnChangeGun != null) OnChangeGun(position);
	}

	public static void EnemyDestroy(int score) {
		if (OnEnemyDestroy != null) OnEnemyDestroy(score);
	}

	public static void PickedCoin(int amount, GameObject go, CurrencyType currency) {
		if (OnPickedCoin != null) OnPickedCoin(amount, go, currency);
	}

	public static void ShootInGame() {
		if (OnShootInGame != null) OnShootInGame();
	}

	public static void ShootThrowableInGame() {
		if (OnShootThrowableInGame != null) OnShootThrowableInGame();
	}

	public static void ReloadDailyMission() {
		if (OnReloadDailyMission != null) OnReloadDailyMission();
	}
}
