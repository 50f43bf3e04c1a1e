using UnityEngine;
using static Build;

/// <summary>The achievements panel: GUIWdAchievmentController with its achievements and daily missions tabs.</summary>
public static class MenuAchievements
{
	public static GameObject Build(GameObject parent) => Add<GUIWdAchievmentController>("panelAchievement", parent).gameObject;
}
