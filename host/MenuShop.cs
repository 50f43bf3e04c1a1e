using UnityEngine;
using static Build;

/// <summary>The shop panel: the currency packs and remove-ads rows and the offers.</summary>
public static class MenuShop
{
	public static GameObject Build(GameObject parent) => Go("panelShop", parent);
}
