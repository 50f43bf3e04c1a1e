using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The back key runs the last added action and takes it off; an action that wants to stay adds
/// itself again. Actions of objects already destroyed are skipped.
/// </summary>
public class BackButton : Singleton<BackButton>
{
	private List<DoActionCallBack> actions = new List<DoActionCallBack>();

	public void AddAction(DoActionCallBack action) {
		actions.Add(action);
	}

	public void RemoveAction(DoActionCallBack action) {
		int index = actions.LastIndexOf(action);
		if (index >= 0) actions.RemoveAt(index);
	}

	void Update() {
		if (!Input.GetKeyDown(KeyCode.Escape)) {
			return;
		}
		while (actions.Count > 0) {
			DoActionCallBack action = actions[actions.Count - 1];
			actions.RemoveAt(actions.Count - 1);
			if (action.Target is Object owner && owner == null) continue;
			action();
			return;
		}
	}
}
