/*
 * Moves a set of objects into place one after another: callButtonEffect starts a coroutine that
 * waits 0.9 seconds before each spring-eased move.
 */
using UnityEngine;
using System.Collections;

public class effects : MonoBehaviour {

	public GameObject[] obj;
	/// <summary>
	/// Local target positions matched to obj by index, so Pos needs at least as many entries as
	/// obj.
	/// </summary>
	public Vector3[] Pos;
	// Use this for initialization
	void Start () {	
		
	}

	// Update is called once per frame
	void Update () {	
    
	}
	public void callButtonEffect()
	{
		StartCoroutine(startPoppingButtons());
	}
	IEnumerator startPoppingButtons()
	{
		for(int i =0;i<obj.Length;i++)
		{
			yield return new WaitForSeconds(0.9f);
			
			iTween.MoveTo(obj[i], iTween.Hash("x", Pos[i].x, "y" ,Pos[i].y, "islocal", true,"time", 1.0f,"easeType","spring"));
		
		}
	}
}
