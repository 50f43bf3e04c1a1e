/// <summary>
/// The settings a setting row toggles.
/// </summary>
public enum SettingType
{
	MUSIC,
	EFFECTS,
	NOTIFICATIONS
}
