/*
 * Registers applovinListner as the AppLovin Unity listener. A displayed interstitial sends
 * unlockItem to the object named Game, and a hidden one preloads the next interstitial.
 */
using System;
using UnityEngine;

public class applovinEvents : MonoBehaviour
{
	private void Start()
	{
		AppLovin.SetUnityAdListener("applovinListner");
	}

	private void Update()
	{
	}

	private void onAppLovinEventReceived(string ev)
	{
		if (ev.Contains("DISPLAYEDINTER"))
		{
			GameObject.Find("Game").SendMessage("unlockItem");
		}
		else if (ev.Contains("HIDDENINTER"))
		{
			AppLovin.PreloadInterstitial(null);
		}
	}
}
