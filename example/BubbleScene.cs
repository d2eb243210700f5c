// The host's part: the objects the Bubble scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class BubbleScene
	{
		public static void Build()
		{
		}
	}
}
