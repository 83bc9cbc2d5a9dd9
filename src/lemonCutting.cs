/*
 * Runs a lemon-cutting step. Start slides the table, board, knife and first lemon into place, and
 * Update then checks each frame whether the dragged knife overlaps the indicator box. A hit locks
 * the knife, plays a chop tween and hands off to showCutLemons, which swaps the lemon sprite and
 * starts resetAll. resetAll drops that lemon and brings in the next one with a fresh draggable
 * knife, or finishes the round. backBtn and nextBtn share navCount to pan the camera between two
 * views before loading another scene.
 */
using UnityEngine;
using System.Collections;

public class lemonCutting : MonoBehaviour {
	public GameObject[] lemons;
	/// <summary>
	/// Set when the knife reaches the indicator so the chop starts only once; resetAll clears it
	/// only when another lemon follows.
	/// </summary>
	bool isCollide;
	/// <summary>
	/// Index of the lemon on the board; it starts at 0 and never passes lemons.Length-1.
	/// </summary>
	int count;
	/// <summary>
	/// Set to 0 on the first view and to 1 after nextBtn pans the camera.
	/// </summary>
	int navCount;
	public GameObject scene3;
	// Use this for initialization
	void Start () {
		
		iTween.MoveTo(GameObject.Find("table"),iTween.Hash("x",0.01162243f,"time",1.0f,"islocal",true,"delay",0.3f,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		iTween.MoveTo(GameObject.Find("cuttingBoard"),iTween.Hash("x",-0.0621624f,"time",1.0f,"islocal",true,"delay",0.8f,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		iTween.MoveTo(GameObject.Find("knife"),iTween.Hash("y",-1.428649f,"time",1.0f,"islocal",true,"delay",1.1f,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		// The delays of 0.3, 0.8, 1.1 and 1.5 seconds make the pieces arrive one after another.
		iTween.MoveTo(lemons[count],iTween.Hash("x",-1.875365f,"time",1.0f,"islocal",true,"delay",1.5f,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		StartCoroutine(GameManager.Instance.showDialgue(3.05f));

	}
	// Update is called once per frame
	void Update () {
		for(int i=0;i<lemons.Length;i++){
			if(lemons[i] != null && !isCollide){
			if(GameObject.Find("knife").GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("knifeIndicator").GetComponent<BoxCollider>().bounds)){
				isCollide = true;
					// Dragging and the knife's collider are removed before the scripted chop, so
					// the player cannot move the knife mid-animation.
					removeDrag(GameObject.Find("knife"));
					GameObject.Find("character rashcream_pickup").GetComponent<AudioSource>().Play();
					GameObject.Find("knife").transform.localPosition = new Vector3(-0.06095982f,-0.08117238f,0.0f);
					iTween.MoveTo(GameObject.Find("knife"),iTween.Hash("y",-4.92f,"time",1f,"islocal",true,"delay",0.3f,"easeType",iTween.EaseType.linear,"onComplete","showCutLemons","oncompletetarget",transform.gameObject));
				}
			}
		}

	}
		/// <summary>
		/// Completion callback of the chop tween started in Update.
		/// </summary>
		void showCutLemons(){
			lemons[count].GetComponent<tk2dSprite>().SetSprite("cutlemon_03");
				GameObject.Find("knife").GetComponent<MeshRenderer>().enabled = false;
				GameObject.Find("knife").transform.localPosition = new Vector3(4.12f,-1.428649f,0.0f);
			StartCoroutine(resetAll());
		}
	IEnumerator resetAll(){
		yield return new WaitForSeconds(1.0f);
		
		iTween.MoveTo(lemons[count],iTween.Hash("y",-6.96f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));

		// With three lemons, counts 0 and 1 advance to the next lemon, while at count 2 the test 2
		// > 2 fails and the completion branch runs.
		if(lemons.Length-1 > count){
		count++;
				GameObject.Find("knife").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("knife").GetComponent<tk2dSprite>().SetSprite("knife_03");
				GameObject.Find("knife").transform.localPosition = new Vector3(2.473558f,-8.29f,0.0f);
				addDrag(GameObject.Find("knife"));
				iTween.MoveTo(GameObject.Find("knife"),iTween.Hash("y",-1.428649f,"time",1.0f,"islocal",true,"delay",0.3f,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		iTween.MoveTo(lemons[count],iTween.Hash("x",-1.875365f,"time",1.0f,"islocal",true,"delay",0.3f,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		// Cleared last, after the new knife and lemon are set up, so Update can detect the next
		// cut.
		isCollide = false;
		}
		else
		{
			GameObject.Find("Completion Sound").GetComponent<AudioSource>().Play();
			GameObject.Find("knifeIndicator").GetComponent<MeshRenderer>().enabled = false;
			GameObject.Find("text").GetComponent<tk2dSprite>().SetSprite("dialogue_14");
			StartCoroutine(GameManager.Instance.showDialgue(3.05f));
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.63f,"time",2f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		}
	}
	public void backBtn(){
		
		// From the panned view this returns the camera, and from the first view it loads scene
		// index 3.
		if(navCount == 1){
		navCount--;
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",12.8f,"time",2.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete","","oncompletetarget",transform.gameObject));
		}
			else
                Application.LoadLevel(3);
                
		
	}
	public void nextBtn(){
		if(navCount == 0){
			navCount++;
			GameObject.Find("blacksheet").transform.localPosition = new Vector3(6.35f,0f,0f);
			GameObject.Find("Character").transform.localPosition = new Vector3(6.36f,9.17f,0f);
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",19.23f,"time",2.0f,"islocal",true,"easeType",iTween.EaseType.spring,"onComplete","enableScene","oncompletetarget",transform.gameObject));
		}
		else
			
				Application.LoadLevel(5);
			
		// This check sits outside the if/else, so the ad request follows both the camera pan and
		// the scene load.
		if(!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")){
			adsManager.Instance.showAdmobIntertitial();
		}
           
            }
		/// <summary>
		/// Runs when the nextBtn camera pan completes and turns on the JuiceScene component of
		/// scene3.
		/// </summary>
		void enableScene(){
		scene3.GetComponent<JuiceScene>().enabled = true;
			StartCoroutine(GameManager.Instance.showDialgue(3.05f));
		GameObject.Find("text").GetComponent<tk2dSprite>().SetSprite("dialogue_17");
		}
	void addDrag(GameObject obj){
		obj.AddComponent<Drag>();
		obj.GetComponent<BoxCollider>().center = new Vector3(0f,0f,0f);
	}
	void removeDrag(GameObject obj){
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}
}
