/*
 * Moves the object 0.2 units left of its start position and back, taking timeDelay seconds each
 * way, forever.
 */
using UnityEngine;

public class moveleftAndRight : MonoBehaviour {

  	public float timeDelay;
	
	void Start () {
		iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.position.x-0.2f, "easeType", "linear",  "time", timeDelay, "loopType", iTween.LoopType.pingPong, "onComplete", "", "oncompletetarget", this.gameObject));
   
     }
	
	// Update is called once per frame
	void Update () {
	
	}
}
