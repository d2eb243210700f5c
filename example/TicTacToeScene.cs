// The host's part: the objects the TicTacToe scene holds, built in code.
using UnityEngine;

namespace Example
{
	public static class TicTacToeScene
	{
		public static void Build()
		{
		}
	}
}
