using System.IO;

/// <summary>
/// Small helpers of the game.
/// </summary>
public static class Utiles
{
	public static string LoadFileLikeString(string path) {
		return File.ReadAllText(path);
	}

	/// <summary>
	/// The damage less the defense, never below zero.
	/// </summary>
	public static int DamageCalculator(int amount, int defense) {
		return amount > defense ? amount - defense : 0;
	}
}
