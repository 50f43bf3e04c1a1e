using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// On each scene's UI root. currentUIRoot is the UICamera object of the last enabled root, where
/// popups are added; when a root goes, the one enabled before it takes over.
/// </summary>
public class UIRootController : MonoBehaviour
{
	public delegate void UIRootEnableCallBack();
	public static event UIRootEnableCallBack OnUIRootEnable;

	public static GameObject currentUIRoot;

	private static List<UIRootController> roots = new List<UIRootController>();

	void OnEnable() {
		roots.Add(this);
		currentUIRoot = GetComponentInChildren<UICamera>().gameObject;
		if (OnUIRootEnable != null) OnUIRootEnable();
	}

	void OnDisable() {
		roots.Remove(this);
		roots.RemoveAll(x => x == null);
		currentUIRoot = roots.Count > 0 ? roots[roots.Count - 1].GetComponentInChildren<UICamera>().gameObject : null;
	}
}
