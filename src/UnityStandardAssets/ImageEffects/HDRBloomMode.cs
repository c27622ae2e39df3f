/*
 * Three settings with implicit values: Auto is zero, On one, Off two.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto,
		On,
		Off,
	}
}
