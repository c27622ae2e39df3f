/*
 * Serializable levels listed highest first, yet values still rise from Low zero to High two.
 */
using System;

namespace UnityStandardAssets.Water
{
	[Serializable]
	public enum WaterQuality
	{
		High = 2,
		Medium = 1,
		Low = 0,
	}
}
