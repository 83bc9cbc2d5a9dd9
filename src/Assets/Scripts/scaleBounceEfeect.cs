/*
 * Shrinks the object to 0.95 scale and back with bounce easing, taking timeDelay seconds each way,
 * forever.
 */
using UnityEngine;

public class scaleBounceEfeect : MonoBehaviour {

	public float timeDelay;
	void Start () {

		iTween.ScaleTo (gameObject, iTween.Hash ("x",0.95f,"y",0.95f,"easeType", iTween.EaseType.easeInOutBounce, "loopType", iTween.LoopType.pingPong, "time", timeDelay));
 }

	// Update is called once per frame
	void Update () {
	
	}
}
