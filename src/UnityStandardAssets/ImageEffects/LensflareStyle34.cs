/*
 * Three style options with fixed values zero to two; Combined comes last.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum LensflareStyle34
	{
		Ghosting = 0,
		Anamorphic = 1,
		Combined = 2,
	}
}
