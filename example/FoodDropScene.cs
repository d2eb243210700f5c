// The host's part: the objects the FoodDrop scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class FoodDropScene
	{
		public static void Build()
		{
		}
	}
}
