/*
 * Rotates its transform about z by speed degrees each frame, so the spin rate follows the frame
 * rate.
 */
using UnityEngine;

public class rotateSomething : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
		base.transform.Rotate(new Vector3(0f, 0f, this.speed));
	}

	public float speed;
}
