// The host's part: the objects the WolfOld scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class WolfOldScene
	{
		public static void Build()
		{
		}
	}
}
