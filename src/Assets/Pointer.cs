/*
 * Places the assigned point object at a start position with z 10 and tweens it linearly to an end
 * position, ping-ponging every 0.1 seconds; Start and Update have empty bodies.
 */
using UnityEngine;

public class Pointer : MonoBehaviour
{
	private void Start()
	{
	}

	private void Update()
	{
	}

	public void CallPointer(float startx, float starty, float endX, float endy)
	{
		this.point.transform.localPosition = new Vector3(startx, starty, 10f);
		iTween.MoveTo(this.point, iTween.Hash("x", endX, "y", endy, "easeType", "linear", "time", 0.1f, "loopType", iTween.LoopType.pingPong, "onComplete", string.Empty, "oncompletetarget", base.transform.gameObject));
	}

	public GameObject point;
}
