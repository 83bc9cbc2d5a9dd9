/*
 * String constants used as PlayerPrefs key names for first-run, purchase and unlock flags. Other
 * scripts such as LockInApps and JuiceScene pass the same text as literals instead of referring to
 * these constants.
 */
using UnityEngine;

public class AppConstants : MonoBehaviour
{
	public const string KEY = "YOUR_LICENSE_PUBLIC_KEY";

	public const string IS_FIRST_TIME = "isFirstTime";

	/// <summary>
	/// UNLOCK_ALL_FLAVOURS and UNLOCK_ALL_BG hold the same key, so a flag written through either
	/// name is read through both.
	/// </summary>
	public const string UNLOCK_ALL_FLAVOURS = "UNLOCK_ALL_BG";

	public const string UNLOCK_ALL = "UNLOCK_ALL";

	public const string UNLOCK_REMOVEADS = "UNLOCK_REMOVEADS";

	public const string UNLOCK_ALL_UMBERALLA = "UNLOCK_ALL_UMBERALLA";

	public const string UNLOCK_ALL_BG = "UNLOCK_ALL_BG";

	public const string UNLOCK_ACCESSORIES = "UNLOCK_ACCESSORIES";

	public const string UNLOCK_DRESSES = "UNLOCK_DRESSES";

	public const string UNLOCK_HAIRSYLES = "UNLOCK_HAIRSYLES";

	public const string UNLOCK_MAKEUP = "UNLOCK_MAKEUP";
}
