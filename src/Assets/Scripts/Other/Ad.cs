/*
 * A MonoBehaviour whose Start, OnGUI and Update all have empty bodies, so attaching it changes
 * nothing.
 */
using UnityEngine;

public class Ad : MonoBehaviour
{
	private void Start()
	{
	}

	private void OnGUI()
	{
	}

	private void Update()
	{
	}
}
