/*
 * Runs an ingredient-adding phase and a cutting phase of a recipe scene, both found by checking
 * BoxCollider overlaps in Update. In the adding phase the current entry of items is dragged onto
 * rect; a branch for each index reveals bowl sprites or plays an animation, and updateNextTool
 * then advances count and gets the next item ready. In the cutting phase each overlap of
 * Scene2Item1Rect with rect2 counts one cut and swaps the current ItemsToCut sprite, until the
 * piece total set by ItemStr is reached and a tween whose onComplete calls reset loads the next
 * entry. isCollide is one lock shared by both phases and their coroutines, and SceneFunc uses
 * GameManager.Instance.SelectedScene to place the camera.
 */
using UnityEngine;
using System.Collections;


public class makingScript : MonoBehaviour {

	AudioSource thisAudio;

		/// <summary>
		/// Ingredients dragged in order; count indexes this array and also picks the pointer hint.
		/// </summary>
		public GameObject[] items;
		int count = 0;
		/// <summary>
		/// Shared lock: while true, both Update checks are skipped, so a pending animation, delay
		/// or tween in either phase also pauses the other.
		/// </summary>
		bool isCollide = false;
		public GameObject[] ItemsToCut;
		/// <summary>
		/// Cuts made on the current item; reset sets it back to 0.
		/// </summary>
		int CuttingCount = 0;
		/// <summary>
		/// Index into ItemsToCut of the item being cut; ItemStr sets it to the item number minus
		/// one.
		/// </summary>
		int arrItem = 0;
		float cameraXvalue;
		string cuttingItemStr;
		/// <summary>
		/// Cuts needed to finish the current item; ItemStr replaces the starting value for each
		/// entry.
		/// </summary>
		int TotalItemPieces=7;
		/// <summary>
		/// One-based number of the item being cut; reset increments it and passes it to ItemStr.
		/// </summary>
		int cuttingItemNo=1;
		/// <summary>
		/// Raised to 11 only by ItemStr(7), so only finishing that last entry hides Scene2Item1 and
		/// shows Sc2next.
		/// </summary>
		int finalItem=10;
		string strName;

		// Use this for initialization
		void Start () {

				thisAudio = GetComponent<AudioSource> ();
				addDrag (items [count]);
				blinking (items [count]);
				Debug.Log("GameManager.Instance.strName"+GameManager.Instance.isSceneThree);
			    Debug.Log("GameManager.Instance.dupming name"+GameManager.Instance.SelectedDumpling);
				GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = false;
				GameManager.Instance.isComeFromGameplay = true;


				iTween.MoveTo (GameObject.Find ("Tray"), iTween.Hash ("x", 9.873627f, "islocal", true, "easeType", iTween.EaseType.easeInOutQuart, "time", 1f, "delay", 0.9f));
				iTween.MoveTo (GameObject.Find ("Scene2Item1"), iTween.Hash ("x", 5.408027f, "islocal", true, "easeType", iTween.EaseType.easeInCirc, "time", 1f, "delay", 1.3f));
				showPointer (count);
				SceneFunc ();

				adsManager.Instance.showAdmobIntertitial ();
		}

		// Update is called once per frame
		void Update () {


				// Cutting check. Example with the chicken entry (14 pieces): cuts 1 to 13 take the
				// else branch and show chickencut (1) through chickencut (13), each allowing the
				// next cut after enableKnife's 0.4 s; the 14th cut goes to the finishing branch.
				if (!isCollide) {
						if (GameObject.Find ("Scene2Item1Rect").GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("rect2").GetComponent<BoxCollider> ().bounds)) {
								CuttingCount += 1;
								isCollide = true;
								GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
								if(CuttingCount >= TotalItemPieces){
										isCollide = true;
										Debug.Log ("inside onion1");
									  	if(finalItem>10)
											{
											Debug.Log ("inside onion");	

											  GameObject.Find ("Scene2Item1").GetComponent<MeshRenderer>().enabled=false;
							GameObject.Find("Sc2next").GetComponent<tk2dButton>().enabled=true;
							GameObject.Find("Sc2next").GetComponent<MeshRenderer>().enabled=true;
											}
										// Because cuttingItemNo is one-based,
										// ItemsToCut[cuttingItemNo] is the next item; it bounces
										// up and its onComplete calls reset, while the finished
										// item slides off to x 18.91. With no next entry nothing
										// clears isCollide, so cutting stops.
										if (cuttingItemNo < ItemsToCut.Length) {
												iTween.MoveTo (ItemsToCut [cuttingItemNo], iTween.Hash ("y", 1f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1f, "onComplete", "reset", "oncompletetarget", this.transform.gameObject));

												iTween.MoveTo (ItemsToCut [cuttingItemNo - 1], iTween.Hash ("x", 18.91f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 0.2f));
										}
										
								} else {
										StartCoroutine (enableKnife ());
										ItemsToCut [arrItem].GetComponent<tk2dSprite> ().SetSprite (cuttingItemStr + CuttingCount + ")");
								}
						}
						

				}

				// The adding check runs only while isSceneThree is set; SceneFunc clears it for
				// scene 13, which leaves only the cutting check.
				if (!isCollide && GameManager.Instance.isSceneThree) {

						if (items [count].GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("rect").GetComponent<BoxCollider> ().bounds)) {
				
								disablePointer ();
								iTween.Stop (items [count]);

								isCollide = true;
								removeDrag (items [count]);
								items [count].GetComponent<MeshRenderer> ().sortingOrder = 50;
								// Count 0 moves on through the animator: once bowlitem0's clip
								// ends, onAnimationCompleted calls updateNextTool with no delay.
								if (count == 0) {

					items[count].transform.localPosition=new Vector3(-4.942741f,2.408687f,0f);
					startAnimation (GameObject.Find ("bowlitem" + count));
										
										items[count].transform.rotation=Quaternion.Euler(new Vector3(0,0,28));
										items[count].transform.GetChild(0).gameObject.SetActive(true);

						}
						// Counts 1 to 5 move on by timers instead; for count 1 the bowl sprite
						// appears after 4 s and the next item after 5 s.
						if (count == 1) {
					items[count].transform.localPosition=new Vector3(-7.450304f,3.582437f,0f);
										items [count].GetComponent<tk2dSprite> ().SetSprite ("milk_06 2");
										StartCoroutine (updateNextTool (5));
										StartCoroutine (bowlMaterials (GameObject.Find ("bowlitem" + count), 4));
										items[count].transform.GetChild(0).gameObject.SetActive(true);

						}
						if (count == 2) {

									StartCoroutine (updateNextTool (0.2f));
									StartCoroutine (bowlMaterials (GameObject.Find ("bowlitem" + count), 0.2f));
						}
						if (count == 3) {
									StartCoroutine (updateNextTool (0.2f));
										StartCoroutine (bowlMaterials (GameObject.Find ("bowlitem" + count), 0.2f));
						}
						if (count == 4) {

									StartCoroutine (updateNextTool (0.2f));
										StartCoroutine (bowlMaterials (GameObject.Find ("bowlitem" + count), 0.2f));
						}



						// Count 5 reveals no bowl item; it only shows the child object and moves
						// on after 4 s.
						if (count == 5) {
										items[count].transform.localPosition=new Vector3(-7.202732f,3.322659f,0f);
										items[count].transform.GetChild(0).gameObject.SetActive(true);
										StartCoroutine (updateNextTool (4));
						}
						}

				}
	}
	/// <summary>
	/// Called by name as the onComplete of the next-item tween. Example: finishing the carrot
	/// (cuttingItemNo 2) tweens in ItemsToCut[2], then reset makes cuttingItemNo 3, and ItemStr(3)
	/// loads celery with 6 pieces and turns cutting back on.
	/// </summary>
	void reset () {
		GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Burst (7)").GetComponent<ParticleSystem> ().Play ();
				CuttingCount = 0;
				isCollide = false;
				cuttingItemNo += 1;
		Debug.Log("temp value"+cuttingItemNo);
				ItemStr (cuttingItemNo);
				

	}
		/// <summary>
		/// Assigning AnimationCompleted replaces any earlier handler, so this animator reports only
		/// to onAnimationCompleted.
		/// </summary>
		void startAnimation (GameObject obj) {
				obj.GetComponent<MeshRenderer>().enabled=true;
				obj.GetComponent<tk2dSpriteAnimator> ().Play ();
				obj.GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = onAnimationCompleted;
	}

	/// <summary>
	/// After 0.4 s it turns the cutting check back on and nudges the current item 0.01 along x,
	/// setting its z to 0. Without the wait, rects still overlapping on the next frame would count
	/// another cut at once.
	/// </summary>
	private IEnumerator enableKnife()
	{
		
		yield return new WaitForSeconds (.4f);
		isCollide=false;
		ItemsToCut [arrItem].transform.localPosition = new Vector3 (ItemsToCut [arrItem].transform.localPosition.x + 0.01f, ItemsToCut [arrItem].transform.localPosition.y, 0);
	}
		private void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
		{
				StartCoroutine (updateNextTool (0));
		}

		/// <summary>
		/// After the delay it deactivates the finished item and plays the sparkle, then advances
		/// count and makes the new item draggable, blinking and pointed at. Reaching count 6 moves
		/// that item to x -5.73 and leaves isCollide true, which ends the adding phase.
		/// </summary>
		IEnumerator updateNextTool (float delay) {
				yield return new WaitForSeconds (delay);
				items [count].SetActive (false);
				StartCoroutine (emitSpark ());

				if (count < items.Length) {

						count += 1;
			Debug.Log("count"+count);
						addDrag (items [count]);
						blinking (items [count]);
						showPointer (count);
			if (count!= 6) {
								isCollide = false;
						} else {
								iTween.MoveTo (items[count], iTween.Hash ("x", -5.73f, "islocal", true));
						}
					


				}
		// Runs on every advance and sets the saltParticle renderer to sorting order -20.
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder=-20;

		}



		/// <summary>
		/// Makes an object draggable by adding Drag and centring its BoxCollider on the object's
		/// origin.
		/// </summary>
		void addDrag (GameObject obj) {
				obj.AddComponent<Drag> ();
				obj.GetComponent<BoxCollider> ().center = new Vector3 (0, 0, 0);
		}

		/// <summary>
		/// Also removes the collider; isCollide stays true until count moves on, so Update never
		/// reads the removed collider.
		/// </summary>
		void removeDrag (GameObject obj) {
				Destroy (obj.GetComponent<Drag> ());
				Destroy (obj.GetComponent<BoxCollider> ());
		}

		void blinking (GameObject obj1) {
				iTween.ScaleTo (obj1, iTween.Hash ("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
		}
		
		/// <summary>
		/// Reveals a bowl layer after the delay with sorting order count + 10, so later ingredients
		/// stack above earlier ones; count is read after the wait, not when the coroutine starts.
		/// </summary>
		IEnumerator bowlMaterials (GameObject obj, float delay) {
				yield return new WaitForSeconds (delay);
				obj.GetComponent<MeshRenderer> ().enabled = true;
				obj.GetComponent<MeshRenderer> ().sortingOrder = count + 10;

		}
		/// <summary>
		/// Stores k as SelectedScene; 21 returns to level 2, and any other value goes to level 3.
		/// </summary>
		public void backBtn (int k) {
				thisAudio.Play ();
		GameManager.Instance.SelectedScene=k;
		if (GameManager.Instance.SelectedScene == 21) {
			Application.LoadLevel (2);
		} else {
			Application.LoadLevel (3);
		}
		}
		/// <summary>
		/// Only k 13 stays in this level. It picks the first item to cut, starting at the carrot
		/// entry when SelectedDumpling is 1 and at chicken otherwise, bounces that item in after 2
		/// s and calls SceneFunc to move the camera. Any other k loads level 3.
		/// </summary>
		public void nextBtn (int k) {
				thisAudio.Play ();
				GameManager.Instance.SelectedScene=k;
				
				if (GameManager.Instance.SelectedScene == 13) {
			if(GameManager.Instance.SelectedDumpling == 1)
			{
				count=1;
				cuttingItemNo=2;
				arrItem=1;
				ItemStr(2);
			}
			else
			{
				count=0;
				cuttingItemNo=1;
				arrItem=0;
				ItemStr(1);
			}
			
			isCollide=false;
			iTween.MoveTo (ItemsToCut [arrItem], iTween.Hash ("y", 1f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1f, "delay", 2f));

			SceneFunc();
				} else {
						Application.LoadLevel (3);
				}
		}

	

	
		/// <summary>
		/// Plays the sparkle sound and turns on the Fireworks emitter for one second at sorting
		/// order 100.
		/// </summary>
		public IEnumerator emitSpark ()
		{
				
				GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
				
				GameObject.Find ("Fireworks").GetComponent<EllipsoidParticleEmitter> ().emit = true;		
				GameObject.Find ("Fireworks").GetComponent<ParticleRenderer> ().sortingOrder = 100;
				yield return new WaitForSeconds (1);
				GameObject.Find ("Fireworks").GetComponent<EllipsoidParticleEmitter> ().emit = false;
				
		}

	/// <summary>
	/// Table of cutting entries: number n sets arrItem to n - 1, the sprite name prefix and the
	/// cuts needed. Entry 8 sets isCollide instead, stopping both checks after the last item;
	/// numbers outside 1 to 8 change nothing.
	/// </summary>
	void ItemStr(int no) {
		if (no == 1) {
			arrItem=0;
			cuttingItemStr="chickencut (";
			TotalItemPieces=14;
		}
		if (no == 2) {
			arrItem=1;
			cuttingItemStr="carrotcut (";
			TotalItemPieces=7;
		}
		if (no == 3) {
			arrItem=2;
			cuttingItemStr="celerycut (";
			TotalItemPieces=6;
		}
		if (no == 4) {
			arrItem=3;
			cuttingItemStr="cabagecut (";
			TotalItemPieces=7;
		}
		if (no == 5) {
			arrItem=4;
			cuttingItemStr="coriander_";
			TotalItemPieces=2;
		}
		if (no == 6) {
			arrItem=5;
			cuttingItemStr="garliccut (";
			TotalItemPieces=4;
		}
		if (no == 7) {
			arrItem=6;
			cuttingItemStr="oioncut (";
			TotalItemPieces=6;
			finalItem=11;
		}
		if (no == 8) {
				isCollide=true;
		}
	}
	public void disablePointer () {
		GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
	}
	
	/// <summary>
	/// Shows the pointer at the start point at z 10 and loops it to the end point: a 0.4 s delay,
	/// then a 1.2 s linear move, repeating.
	/// </summary>
	public void CallPointer (float startx, float starty, float endX, float endy)
	{
		GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = true;
		
		GameObject.Find ("Pointer").transform.localPosition = new Vector3 (startx, starty, 10);
		
		
		iTween.MoveTo (GameObject.Find ("Pointer"), iTween.Hash ("x", endX, "y", endy, "easeType", "linear", "time",1.2f, "delay",0.4f,"loopType",iTween.LoopType.loop, "onComplete", string.Empty, "oncompletetarget", this.gameObject.transform.gameObject));	
		
	}

	/// <summary>
	/// Hint table for counts 0 to 6, plus the cutting hint 6 that SceneFunc shows for scene 13.
	/// Each call first stops the looping pointer so moves don't stack; other values leave it
	/// stopped with its visibility unchanged.
	/// </summary>
	void showPointer (int k) {
		Debug.Log("k value"+k);
		iTween.Stop (GameObject.Find ("Pointer"));
		if (k == 0) {
			CallPointer (15.8885f,
			             -2.228085f,
			             12.40883f,
			             -0.9333242f);
		}

								
		if (k == 1) {
			CallPointer (15.78734f,
			             0.1995911f,
			             12.40883f,
			             -0.9333242f);
		}
						
		if (k == 2) {
			CallPointer (9.859768f,
			             -0.8726327f,
			             12.40883f,
			             -0.9333242f);
		}
		if (k == 3) {
			CallPointer (10.06207f,
			             -2.470853f,
			             12.40883f,
			             -0.9333242f);
		}
		if (k == 4) {
			CallPointer (14.12843f,
			             -2.430392f,
			             12.40883f,
			             -0.9333242f);
		}
		if (k == 5) {
			CallPointer (8.94939f,
			             -0.002715111f,
			             12.40883f,
			             -0.9333242f);
		}
		if (k == 6) {
			CallPointer (23.90786f,
			             -0.8893555f,
			             20.82f,
			             -0.8893555f);
		}
								
	}
	/// <summary>
	/// Tweens the tk2dCamera's world x, since islocal is not set, over 1 s after a 0.1 s delay.
	/// </summary>
	void sceneSwitcher(float i){
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", i, "easeType", iTween.EaseType.easeInCirc, "time", 1f, "delay", .1f));
	}
		/// <summary>
		/// Sets isSceneThree before the checks so that only scene 13 turns it off again. Scene 12
		/// loads level 4 at once, and values with no branch leave the camera where it is.
		/// </summary>
		void SceneFunc() {
		GameObject.Find ("item7").GetComponent<MeshRenderer> ().enabled = true;
			GameManager.Instance.isSceneThree = true;
			if (GameManager.Instance.SelectedScene == 22) {
				sceneSwitcher (3.3f);
			}

			if (GameManager.Instance.SelectedScene == 23) {
				sceneSwitcher (12.9f);
			}
			if (GameManager.Instance.SelectedScene == 11) {
				sceneSwitcher (3.3f);
				GameObject.Find ("item7").GetComponent<MeshRenderer> ().enabled = false;
			}
			if (GameManager.Instance.SelectedScene == 12) {
				
				Application.LoadLevel (4);
			}

			if (GameManager.Instance.SelectedScene == 13) {
		Debug.Log("clcked");
		showPointer(6);
				GameManager.Instance.isSceneThree = false;
				sceneSwitcher (22.42f);
			}
		}
}
