using UnityEngine;

public class dontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {

	}
	void Start () {
		// Survives scene loads; reloading its scene adds another copy each time.
		DontDestroyOnLoad(gameObject);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
