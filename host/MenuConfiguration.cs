using UnityEngine;
using static Build;

/// <summary>The configuration panel: a GUIWdSettingController row for music, effects and notifications
/// (icon glyph Y/X, ON/OFF state text, title; tap ROW ChangeSetting toggles it).</summary>
public static class MenuConfiguration
{
	public static GameObject Build(GameObject parent)
	{
		GameObject panel = Go("panelConfiguration", parent);
		Row(panel, "MUSIC", SettingType.MUSIC);
		Row(panel, "EFFECTS", SettingType.EFFECTS);
		Row(panel, "NOTIFICATIONS", SettingType.NOTIFICATIONS);
		return panel;
	}

	static void Row(GameObject panel, string name, SettingType type) => Add<GUIWdSettingController>(name, panel, s =>
	{
		s.soundType = type;
		s.lbTitle = Label("lbTitle", s.gameObject, name);
		s.state = new SettingState { icon = Label("lblIcon", s.gameObject, ""), state = Label("lblState", s.gameObject, ""), nameOn = "Y", nameOff = "X" };
	});
}
