/// <summary>
/// The main scenes, loaded one at a time (SceneLoader.MainSceneToName gives their names).
/// </summary>
public enum MainScene
{
	SPLASH,
	START_MANAGER,
	MAIN_MENU,
	GAME,
	GAME_TUTORIAL,
	RESET
}
