// The host's part: the objects the Mastermind scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class MastermindScene
	{
		public static void Build()
		{
		}
	}
}
