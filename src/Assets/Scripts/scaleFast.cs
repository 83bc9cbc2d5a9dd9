using UnityEngine;

public class scaleFast : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Same pulse as doughMaking.blinking: absolute scale 1.1, 0.4 s each way.
        iTween.ScaleTo(gameObject, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
