/// <summary>
/// Parameterless void delegate types for game start, pause, reload, revive, win and game over.
/// </summary>
public delegate void GameOverCallBack();
public delegate void GamePauseCallBack();
public delegate void GamePauseEndCallBack();
public delegate void GameReloadCallBack();
public delegate void GameRevive();
public delegate void GameStartCallBack();
public delegate void GameWinCallBack();
