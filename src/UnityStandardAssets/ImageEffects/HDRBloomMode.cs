/*
 * Three named modes with fixed integer values 0 to 2.
 */
namespace UnityStandardAssets.ImageEffects
{
	public enum HDRBloomMode
	{
		Auto = 0,
		On = 1,
		Off = 2,
	}
}
