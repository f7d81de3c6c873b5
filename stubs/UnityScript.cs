// Stand-in for the parts of the engine's script libraries that the game's scripts name:
// UnityScript's parseInt, and UnityStandardAssets.CrossPlatformInput, of which nothing is called.
namespace UnityScript.Lang
{
	public static class UnityBuiltins
	{
		public static int parseInt(float value)
		{
			return (int)value;
		}
	}
}

namespace UnityStandardAssets.CrossPlatformInput
{
}
