/*
 * Declares a class with no members.
 */
using UnityEngine;

public class EconomyUtil {
	#region ATTRIBUTES
	#endregion
}
