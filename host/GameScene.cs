using UnityEngine;
using static Build;

/// <summary>2Game: the player, the camera, the spawners and the HUD.</summary>
public static class GameScene
{
	public static void Build()
	{
		GameObject cam = UIRoot();
		Popups.Billing(cam);
	}
}
