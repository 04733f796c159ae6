/*
 * Platform choices with explicit values, where None is zero and the default.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAPlatform
	{
		None = 0,
		iOS = 1,
		Android = 2
	}
}
