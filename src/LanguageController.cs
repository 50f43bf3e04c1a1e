/// <summary>
/// Texts of one language, read from the column of Localization.txt that NGUI's Localization loads.
/// </summary>
public class LanguageController
{
	private Language language;

	public void LoadLanguageFile(Language language)
	{
		this.language = language;
	}

	/// <summary>
	/// The key's text in the loaded language, or the key itself where it has none.
	/// </summary>
	public string GetText(string key)
	{
		return Localization.Get(key, language.ToString());
	}
}
