using UnityEngine;

/// <summary>
/// Array helpers.
/// </summary>
public static class ArrayTools {

	/// <summary>
	/// Returns the same array with its elements in random order (Fisher-Yates).
	/// </summary>
	public static int[] Shuffle(int[] niz)
	{
		for (int i = niz.Length - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			int pom = niz[i];
			niz[i] = niz[j];
			niz[j] = pom;
		}
		return niz;
	}
}
