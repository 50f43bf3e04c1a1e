/// <summary>
/// Constants shared by the game.
/// </summary>
public static class GameConstants
{
	public static class GAME
	{
		/// <summary>
		/// Prefix of the prefs keys.
		/// </summary>
		public const string KEY_PLAYER_PREFS = "game.";
	}
}
