/*
 * Rotates the object to direction degrees on the z axis and back, taking time seconds each way,
 * forever.
 */
using UnityEngine;

public class rotateEffect1 : MonoBehaviour {

	public float time;
	public float direction;
	void Start () {

		iTween.RotateTo (gameObject, iTween.Hash ("z", direction, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));

    }

    // Update is called once per frame
    void Update () {
	
	}
}
