using UnityEngine;
using static Build;

/// <summary>
/// The cloud save dialogs ManagerPlayerPrefs holds: the data conflict, its confirmation, the sign-in
/// cancelled notice and the accounts conflict. Each button is a child named after the method it calls
/// on the dialog (tap the dialog with that method).
/// </summary>
public static class CloudDialogs
{
	public static void Set(ManagerPlayerPrefs m)
	{
		m.wdCloudConflict = Prefab<GUIWdCloudConflict>("wdCloudConflict", w =>
		{
			Label("lblTitle", w.gameObject, "This device's game and the cloud copy differ");
			Button(w.gameObject, "OnChooseLocal", "KEEP THIS DEVICE");
			Button(w.gameObject, "OnChooseCloud", "TAKE THE CLOUD");
		});
		m.wdOverriteData = Prefab<GUIWdOverrideCloudData>("wdOverriteData", w =>
		{
			w.goLocal = Go("goLocal", w.gameObject);
			Label("lblMessage", w.goLocal, "The cloud copy will be replaced by this game");
			w.goCloud = Go("goCloud", w.gameObject);
			Label("lblMessage", w.goCloud, "This game will be replaced by the cloud copy and restart");
			Button(w.gameObject, "OnConfirm", "CONFIRM");
			Button(w.gameObject, "OnCancel", "CANCEL");
		});
		m.wdLoginCanceled = Prefab("wdLoginCanceled", p => Label("lblMessage", p, "Sign-in cancelled"));
		m.wdCloudConflictBetweenAccounts = Prefab<GUIWdCloudConflictUser>("wdCloudConflictBetweenAccounts", w =>
		{
			Label("lblTitle", w.gameObject, "This game belongs to another account");
			Button(w.gameObject, "OnTakeAccount", "USE THE SIGNED-IN ACCOUNT");
			Button(w.gameObject, "OnKeepApart", "KEEP APART, NO CLOUD");
		});
	}

	static void Button(GameObject dialog, string method, string caption) => Label("lblCaption", Go(method, dialog), caption);
}
