/*
 * On the first run, when isFirstTime is absent or 0, marks the first run as done and writes the
 * listed purchase flags as false; on later starts nothing is written.
 */
using UnityEngine;

public class LockInApps : MonoBehaviour
{
	private void Start()
	{
		if (!PlayerPrefsX.GetBool("isFirstTime", false))
		{
			PlayerPrefsX.SetBool("isFirstTime", true);
			PlayerPrefsX.SetBool("UNLOCK_ALL", false);
			PlayerPrefsX.SetBool("UNLOCK_REMOVEADS", false);
			PlayerPrefsX.SetBool("UNLOCK_DRESSES", false);
			PlayerPrefsX.SetBool("UNLOCK_ACCESSORIES", false);
			PlayerPrefsX.SetBool("UNLOCK_HAIRSYLES", false);
			PlayerPrefsX.SetBool("UNLOCK_MAKEUP", false);
		}
	}
}
