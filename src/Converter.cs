/// <summary>
/// Text formats of numbers.
/// </summary>
public static class Converter
{
	/// <summary>
	/// "hh:mm:ss"; hours go past 24 rather than wrapping.
	/// </summary>
	public static string SecondsToHhMmSs(float seconds) {
		int total = seconds > 0 ? (int)seconds : 0;
		return string.Format("{0:00}:{1:00}:{2:00}", total / 3600, total / 60 % 60, total % 60);
	}
}
