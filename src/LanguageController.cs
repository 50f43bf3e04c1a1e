/// <summary>
/// Texts of the current language of NGUI's Localization (the columns of Localization.txt), the one
/// LoadLanguageFile and ManagerPlayerSettings.language set, so a language switch shows at once.
/// </summary>
public class LanguageController
{
	public void LoadLanguageFile(Language language)
	{
		Localization.language = language.ToString();
	}

	/// <summary>
	/// The key's text in the current language, or the key itself where it has none.
	/// </summary>
	public string GetText(string key)
	{
		return Localization.Get(key);
	}
}
