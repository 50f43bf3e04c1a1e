using UnityEngine;
using static Build;

/// <summary>
/// The achievements panel: GUIWdAchievmentController with its achievements and daily missions tabs. The
/// daily missions tab holds GUIWScDailyMission (a grid and the row prefab of four mission items) and the
/// daily mission tutorial step.
/// </summary>
public static class MenuAchievements
{
	public static GameObject Build(GameObject parent) => Add<GUIWdAchievmentController>("panelAchievement", parent, a =>
	{
		a.panelAchievment = Go("panelAchievment", a.gameObject);
		a.panelDailyMission = Go("panelDailyMission", a.gameObject, false);
		Add<GUIWScDailyMission>("scDailyMission", a.panelDailyMission, s => s.prefab = Prefab("rowDailyMission", Row));
		Add<GUIWdDailyMissionTutorialStep>("wdTutorialStep", a.panelDailyMission);
	}).gameObject;

	/// <summary>A row of four mission items; their claim tweens wait, disabled, until played.</summary>
	static void Row(GameObject row)
	{
		for (int i = 0; i < 4; i++)
			Add<GUIWdDailyMissionItem>("item" + i, row, m =>
			{
				m.tweenRotationCanClaim = Add<TweenRotation>("tweenRotationCanClaim", m.gameObject, t => { t.to = new Vector3(0, 0, 10); t.enabled = false; });
				m.tweenRotationClaim = Add<TweenRotation>("tweenRotationClaim", m.gameObject, t => { t.to = new Vector3(0, 0, 360); t.enabled = false; });
			});
	}
}
