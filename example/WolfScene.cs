// The host's part: the objects the Wolf scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class WolfScene
	{
		public static void Build()
		{
		}
	}
}
