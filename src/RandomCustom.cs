using UnityEngine;

/// <summary>
/// Random draws over the engine's Random.
/// </summary>
public static class RandomCustom
{
	/// <summary>
	/// max is excluded.
	/// </summary>
	public static int Range(int min, int max) {
		return Random.Range(min, max);
	}

	public static float Range(float min, float max) {
		return Random.Range(min, max);
	}

	/// <summary>
	/// An index drawn in proportion to its weight; weights of zero or less are never drawn while
	/// some weight is positive.
	/// </summary>
	public static int RandomByFrecuency(float[] frecuencies) {
		float total = 0;
		foreach (float f in frecuencies) {
			if (f > 0) total += f;
		}
		float value = Random.Range(0f, total);
		int last = 0;
		for (int i = 0; i < frecuencies.Length; i++) {
			if (frecuencies[i] <= 0) continue;
			last = i;
			if (value < frecuencies[i]) return i;
			value -= frecuencies[i];
		}
		// value == total: el último con peso
		return last;
	}
}
