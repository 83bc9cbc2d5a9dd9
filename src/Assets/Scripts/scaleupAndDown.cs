/*
 * After delayTime seconds, grows the object to 1.05 scale with spring easing over one second,
 * restarting from the original scale each cycle.
 */
using UnityEngine;

public class scaleupAndDown : MonoBehaviour {

	 public float delayTime;
	void Start () {

		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.05f, "y", 1.05f, "easeType", iTween.EaseType.spring,"delay",delayTime,  "loopType", iTween.LoopType.loop, "time", 1f));

    }

    // Update is called once per frame
    void Update () {
	
	}
}
