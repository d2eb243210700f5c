// The host's part: scene 10, the tutorial. Its rooms come with the tutorial issue.
namespace Example
{
	public static partial class TutorialScene
	{
		public static void Build()
		{
		}
	}
}
