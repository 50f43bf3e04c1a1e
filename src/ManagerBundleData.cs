/*
 * State that ManagerBundle saves as JSON: whether the starter pack is the current offer, and which
 * bundle is current.
 */
using System;

[Serializable]
public class ManagerBundleData {
	public bool isStarterPack;
	public Bundle currentBundle;
}
