/*
 * Holds inspector-set ad objects and link strings; Start and Update have empty bodies.
 */
using UnityEngine;

public class GamesAd : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public GameObject[] totalAds;

	public string[] adsLink;

	private int ran;
}
