using UnityEngine;

public class rotateEffect2 : MonoBehaviour {

	public float time;
	void Start () {

		// Rocks between the starting angle and z = 10 degrees, taking time seconds each way.
		iTween.RotateTo (gameObject, iTween.Hash ("z", 10f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", time));

    }

    // Update is called once per frame
    void Update () {
	
	}
}
