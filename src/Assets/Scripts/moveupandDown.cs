/*
 * Moves the object 0.2 units down from its start position and back, taking timeDelay seconds each
 * way, forever.
 */
using UnityEngine;

public class moveupandDown : MonoBehaviour {

	public float timeDelay;
	void Start () {

		iTween.MoveTo (gameObject, iTween.Hash ("y", gameObject.transform.position.y - 0.2f, "time", timeDelay, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "onComplete", "", "oncompletetarget", this.gameObject));

    }

    // Update is called once per frame
    void Update () {
	
	}
}
