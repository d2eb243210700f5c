// The host's part: the objects the Grocery scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class GroceryScene
	{
		public static void Build()
		{
		}
	}
}
