using UnityEngine;
using static Build;

/// <summary>The arsenal panel: GUIWdConfigController and its suit, enemy, gun and throwable tabs.</summary>
public static class MenuArsenal
{
	public static GameObject Build(GameObject parent) => Add<GUIWdConfigController>("panelArsenal", parent).gameObject;
}
