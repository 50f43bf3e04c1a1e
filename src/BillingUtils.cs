using UnityEngine;

/// <summary>
/// Shared values of the billing code.
/// </summary>
public static class BillingUtils
{
	public static readonly Color COLOR_LOG_DEFAULT = new Color(0.2f, 0.7f, 0.2f);
}
