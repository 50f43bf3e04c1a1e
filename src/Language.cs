/// <summary>
/// The game's languages, named as the columns of Localization.txt.
/// </summary>
public enum Language
{
	English,
	Spanish
}
