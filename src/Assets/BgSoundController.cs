/*
 * Keeps one background-sound object across scene loads. The first instance to wake registers
 * itself and is kept alive through loads, and any later copy destroys its own GameObject.
 */
using System;
using UnityEngine;

public class BgSoundController : MonoBehaviour
{
	private static BgSoundController instance = null;

	public static BgSoundController Instance
	{
		get
		{
			return BgSoundController.instance;
		}
	}

	private void Awake()
	{
		if (BgSoundController.instance != null && BgSoundController.instance != this)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
		else
		{
			BgSoundController.instance = this;
			UnityEngine.Object.DontDestroyOnLoad(base.gameObject);
		}
	}
}
