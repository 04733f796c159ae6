/*
 * Sign-up platform choices; unlike GAPlatform there is no None, so iOS is zero.
 */
using UnityEngine;

namespace GameAnalyticsSDK
{
	public enum GAPlatformSignUp
	{
		iOS = 0,
		Android = 1
	}
}
