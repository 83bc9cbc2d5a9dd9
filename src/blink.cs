using UnityEngine;
using System.Collections;

public class blink : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine(blinking());
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Repeats forever, hidden 1.5 s then shown 0.4 s, a 1.9 s cycle.
	/// </summary>
	IEnumerator blinking(){
		yield return new WaitForSeconds(.2f);
		gameObject.GetComponent<MeshRenderer>().enabled=false;
		yield return new WaitForSeconds(1.5f);
		gameObject.GetComponent<MeshRenderer>().enabled=true;
		yield return new WaitForSeconds(.2f);
		StartCoroutine(blinking());
	}	
}
