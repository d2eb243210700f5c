// The host's part: the objects the Flappy scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class FlappyScene
	{
		public static void Build()
		{
		}
	}
}
