using UnityEngine;
using static Build;

/// <summary>
/// The suit preview: a camera with UIViewport, fitted to two markers on the arsenal's suit tab as the
/// menu's UI camera (pixel units) sees them, and off while the tab is hidden.
/// </summary>
public static class MenuViewport
{
	public static void Build(GameObject menu)
	{
		Camera ui = menu.transform.parent.gameObject.AddComponent<Camera>();
		ui.orthographic = true;
		ui.orthographicSize = Screen.height / 2f;
		Transform suit = menu.transform.Find("panelArsenal/panelPlayerSuit");
		Add<UIViewport>(Go("CameraSuitPreview"), v =>
		{
			v.sourceCamera = ui;
			v.fullSize = 1.5f;
			v.topLeft = Go("topLeft", suit.gameObject).transform;
			v.topLeft.localPosition = new Vector3(-320f, 240f, 0f);
			v.bottomRight = Go("bottomRight", suit.gameObject).transform;
			v.bottomRight.localPosition = new Vector3(0f, -240f, 0f);
		});
	}
}
