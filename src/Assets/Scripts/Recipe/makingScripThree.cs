/*
 * Runs a scooping step and then a dumpling step of a recipe scene, finding drops by checking
 * BoxCollider overlaps in Update each frame. Three scoops from rectBowl onto Plate are counted in
 * spoonFillCount, and each one starts enableTool, a timed sequence that either gets the spoon
 * ready for another scoop or, after the third, moves the bowl and plate away and starts
 * machineFunc. When the Machine tween finishes, iTween calls enableWater by name; it shows the
 * water, starts the endless moveWater flip and slides in Hand&Dumplings. Each of five pieces
 * dropped on waterRect reveals the next numbered piece through enableDumpling, and the fifth shows
 * the next1 button.
 */
using UnityEngine;
using System.Collections;


public class makingScripThree : MonoBehaviour {

	/// <summary>
	/// Played as a click sound before each level load.
	/// </summary>
	AudioSource thisAudio;

		public GameObject[] items;
		/// <summary>
		/// count is never changed here, so only items[0] gets Drag and blinking.
		/// </summary>
		int count = 0;
		/// <summary>
		/// Blocks the dumpling-piece check from the moment a piece lands until enableDumpling turns
		/// it back on a second later; it stays true after the fifth piece.
		/// </summary>
		bool isCollide = false;
		public GameObject[] ItemsToCut;
		/// <summary>
		/// Number of scoops made; enableTool compares it with 3 to choose between another scoop and
		/// the finishing moves.
		/// </summary>
		int spoonFillCount = 0;
		/// <summary>
		/// Pieces dropped so far, also used as the suffix of the piece object that becomes visible,
		/// so DumplingPieace1 to DumplingPieace5 must exist.
		/// </summary>
		int pieceCount=0;
		string cuttingItemStr;
		/// <summary>
		/// True from a scoop until enableTool clears it; decides which of the two spoon checks in
		/// Update can run.
		/// </summary>
		bool isSpoonFilled=false;
		/// <summary>
		/// Shown for three seconds in the middle of enableTool.
		/// </summary>
		public GameObject hands;

		// Use this for initialization
		void Start () {

				thisAudio = GetComponent<AudioSource> ();
				addDrag (items [count]);
				blinking (items [count]);
				// The next button stays hidden and unclickable until the fifth dumpling piece.
				GameObject.Find ("next1").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("next1").GetComponent<MeshRenderer> ().enabled = false;
				GameManager.Instance.isComeFromGameplay = true;
				Debug.Log("GameManager.Instance.SelectedScene"+GameManager.Instance.SelectedScene);
				// Only scene 61 shows the first pointer hint, and only after showPoint's
				// half-second wait.
				if (GameManager.Instance.SelectedScene == 61) {
						StartCoroutine (showPoint ());
				}
				if (GameManager.Instance.SelectedDumpling == 1) {
						GameObject.Find ("bowlitemm0").GetComponent<tk2dSprite> ().SetSprite ("mixedvegi2_03");
				} else {
						GameObject.Find ("bowlitemm0").GetComponent<tk2dSprite> ().SetSprite ("mixedchick2_03");
				}
				adsManager.Instance.showAdmobIntertitial ();
		}

		IEnumerator showPoint(){
				yield return new WaitForSeconds (.5f);
				showPointer (15);

		}
		// Update is called once per frame
		void Update () {
				
				
				// Scoop check: only while the spoon is empty, touching rectBowl marks it filled
				// and counts one scoop; the flag keeps the count from rising again on later frames
				// while the spoon stays over the bowl.
				if (!isSpoonFilled) {
						if (GameObject.Find ("Spoon").GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("rectBowl").GetComponent<BoxCollider> ().bounds)) {
								Debug.Log ("inside spoon");
								
								isSpoonFilled = true;
								spoonFillCount += 1;
								GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SetSprite ("inbowl");
								showPointer (16);
						}
				}

				// Drop check: needs a filled and visible spoon; hiding its renderer below makes
				// the condition false from the next frame, so enableTool starts once per scoop.
				if (isSpoonFilled && GameObject.Find ("Spoon").GetComponent<MeshRenderer> ().enabled) {
						if (GameObject.Find ("Spoon").GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("Plate").GetComponent<BoxCollider> ().bounds)) {
								isSpoonFilled = true;
								GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SetSprite ("ontable");
								GameObject.Find ("Plate (2)").GetComponent<MeshRenderer> ().enabled = true;

								GameObject.Find ("Spoon").GetComponent<MeshRenderer> ().enabled = false;
								StartCoroutine (enableTool ());
								disablePointer ();
						}
				}

				// isCollide is checked first because removeDrag destroys the piece's BoxCollider,
				// and its bounds must not be read while the collider is gone.
				if (!isCollide) {

						if (GameObject.Find ("DumplingPieace").GetComponent<BoxCollider> ().bounds.Intersects (GameObject.Find ("waterRect").GetComponent<BoxCollider> ().bounds)) {
								isCollide = true;
								pieceCount++;
								removeDrag (GameObject.Find ("DumplingPieace"));
								// Example: the third drop raises pieceCount to 3 and shows
								// DumplingPieace3, then hides the dragged piece and puts it back
								// at its start position for the next drop.
								GameObject.Find ("DumplingPieace" +pieceCount).GetComponent<MeshRenderer> ().enabled = true;
								GameObject.Find ("DumplingPieace" ).GetComponent<MeshRenderer> ().enabled = false;
								GameObject.Find ("DumplingPieace").transform.localPosition=new Vector3(1.026379f,0.4176576f,0.7382813f);
								StartCoroutine (enableDumpling ());
						}
				}

		}
		/// <summary>
		/// Runs after each piece drop. For pieces one to four it plays the burst and sparkle, waits
		/// one second, then makes the piece draggable again and resets its collider size. Once
		/// pieceCount passes 4 it also slides Hand&amp;Dumplings to x 6.59, shows next1, hides the
		/// pointer and leaves isCollide true so no more drops are counted.
		/// </summary>
		public IEnumerator enableDumpling()
		{
				if(pieceCount>4)
				{
				removeDrag(GameObject.Find("DumplingPieace"));	
				iTween.MoveTo(GameObject.Find("Hand&Dumplings"),iTween.Hash("x",6.59f,"easeType","linear","time",.1f,"delay",0.1f,"islocal",true,"onComplete",string.Empty,"oncompletetarget", this.transform.gameObject));	

				GameObject.Find("next1").GetComponent<tk2dButton>().enabled=true;
				GameObject.Find("next1").GetComponent<MeshRenderer>().enabled=true;
				}
				GameObject.Find ("Burst (6)").GetComponent<ParticleSystem> ().Play();
				GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource>().Play ();
				 yield return new WaitForSeconds (1);
				isCollide = false;
				addDrag (GameObject.Find ("DumplingPieace"));
				addSize (GameObject.Find ("DumplingPieace"));
				if(pieceCount>4)
				{
					disablePointer();
					// Set after the piece is made draggable again, so it can still be dragged but
					// Update no longer counts it.
					isCollide=true;

				}

		}
		/// <summary>
		/// Makes an object draggable by adding Drag and centring its BoxCollider on the object's
		/// origin.
		/// </summary>
		void addDrag (GameObject obj)
		{
				obj.AddComponent<Drag> ();
				obj.GetComponent<BoxCollider> ().center = new Vector3 (0, 0, 0);
		}
		/// <summary>
		/// Gives the collider a fixed size with zero depth; used each time a dumpling piece is made
		/// draggable again.
		/// </summary>
		void addSize (GameObject obj)
		{
			 obj.GetComponent<BoxCollider> ().size = new Vector3 (1.87f, 2.4f, 0f);
		}
		/// <summary>
		/// Undoes addDrag and also removes the collider, so the object needs a collider again
		/// before its bounds are read.
		/// </summary>
		void removeDrag (GameObject obj)
		{
				Destroy (obj.GetComponent<Drag> ());
				Destroy (obj.GetComponent<BoxCollider> ());
		}
		/// <summary>
		/// Endless ping-pong scale up to 110% every 0.4 s, used to draw attention to the current
		/// draggable item.
		/// </summary>
		void blinking (GameObject obj1)
		{
				iTween.ScaleTo (obj1, iTween.Hash ("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
		}

		public void backBtn () {
				thisAudio.Play ();
				Application.LoadLevel (1);
		}
		public void nextBtn () {
				thisAudio.Play ();
				Application.LoadLevel (3);
		}

		/// <summary>
		/// Timed sequence after a scoop reaches the plate: 2 s until hands appear, 3 s visible,
		/// plate sprite swaps, and 2 s later the spoon reappears. Example: after the first and
		/// second scoops spoonFillCount is 1 or 2, so pointer 15 returns and isSpoonFilled is
		/// cleared; the third makes it 3, and the else branch starts the machine and moves four
		/// objects down in staggered steps.
		/// </summary>
		public IEnumerator enableTool()
		{
				yield return new WaitForSeconds (2f);
				hands.SetActive(true);
				yield return new WaitForSeconds (3);
			  hands.SetActive(false);
				GameObject.Find ("Plate (2)").GetComponent<MeshRenderer> ().enabled = false;
				
				GameObject.Find ("Plate (1)").GetComponent<tk2dSprite> ().SetSprite ("images_06");
				yield return new WaitForSeconds (1);
			  GameObject.Find ("Plate (1)").GetComponent<tk2dSprite> ().SetSprite ("wrapper");
				GameObject.Find ("Spoon").GetComponent<tk2dSprite> ().SetSprite ("ontable");
				yield return new WaitForSeconds (1);

				// No yield separates this from the flag change below, so in the repeat case Update
				// never sees a visible spoon that is still marked filled.
				GameObject.Find ("Spoon").GetComponent<MeshRenderer> ().enabled = true;


				if (isSpoonFilled) {
						GameObject.Find ("Burst (6)").GetComponent<ParticleSystem> ().Play ();
						GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
				}
				if (spoonFillCount < 3) {
						
						showPointer (15);
						isSpoonFilled = false;
				} else {
						machineFunc ();
						 iTween.MoveTo (GameObject.Find ("rectBowl"), iTween.Hash ("y", -61.319233f,"easeType", "linear", "time",.1f, "delay",0.1f,"islocal",true,"onComplete",string.Empty,"oncompletetarget", this.transform.gameObject));	
						iTween.MoveTo (GameObject.Find ("Plate"), iTween.Hash ("y", -31.319233f,"easeType", "linear", "time",0.2f, "delay",0.2f,"islocal",true,"onComplete",string.Empty,"oncompletetarget", this.transform.gameObject));				
						iTween.MoveTo (GameObject.Find ("MakingItemssC2"), iTween.Hash ("y", -71.31924f,"easeType", "linear", "time",0.1f, "delay",0.3f,"islocal",true,"onComplete",string.Empty,"oncompletetarget", this.transform.gameObject));	
						iTween.MoveTo (GameObject.Find ("BOWLITEMSMIX"), iTween.Hash ("y", -101.31924f, "easeType", "linear", "time",0.1f,  "delay",0.3f, "islocal", true, "onComplete", string.Empty, "oncompletetarget", this.transform.gameObject));	
				}
		}
		/// <summary>
		/// Plays the sparkle sound and turns on the Fireworks emitter for one second, raising its
		/// sorting order to 100 so it draws in front of lower orders.
		/// </summary>
		public IEnumerator emitSpark ()
		{
				
				GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
				
				GameObject.Find ("Fireworks").GetComponent<EllipsoidParticleEmitter> ().emit = true;		
				GameObject.Find ("Fireworks").GetComponent<ParticleRenderer> ().sortingOrder = 100;
				yield return new WaitForSeconds (1);
				GameObject.Find ("Fireworks").GetComponent<EllipsoidParticleEmitter> ().emit = false;
				
		}

		
		public void disablePointer () {
				GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = false;
		}
		/// <summary>
		/// Shows the pointer at the start point at z 10 and loops it toward the end point: a 0.4 s
		/// delay, then a 1.2 s linear move, repeating. Any earlier tween should be stopped first,
		/// as showPointer does.
		/// </summary>
		public void CallPointer (float startx, float starty, float endX, float endy)
		{
				GameObject.Find ("Pointer").GetComponent<MeshRenderer> ().enabled = true;
				GameObject.Find ("Pointer").transform.localPosition = new Vector3 (startx, starty, 10);
				iTween.MoveTo (GameObject.Find ("Pointer"), iTween.Hash ("x", endX, "y", endy, "easeType", "linear", "time",1.2f, "delay",0.4f,"loopType",iTween.LoopType.loop, "onComplete", string.Empty, "oncompletetarget", this.gameObject.transform.gameObject));	
		}
		/// <summary>
		/// enableWater is named as the tween's onComplete, so iTween calls it on this object when
		/// the Machine move ends.
		/// </summary>
		void machineFunc()
		{
				iTween.MoveTo (GameObject.Find ("Machine"), iTween.Hash ("x",1.319233f, "easeType", "linear", "time",1f, "delay",0.4f,"islocal",true,"onComplete","enableWater","oncompletetarget", this.transform.gameObject));	
		}
		void enableWater()
		{
				GameObject.Find ("water").GetComponent<MeshRenderer> ().enabled = true;
				showPointer(17);
				iTween.MoveTo (GameObject.Find ("Hand&Dumplings"), iTween.Hash ("x",1.319233f, "easeType", "linear", "time",1f, "delay",0.8f,"islocal",true,"onComplete",string.Empty,"oncompletetarget", this.transform.gameObject));	
StartCoroutine(moveWater());
		}

		/// <summary>
		/// Flips the water's x scale every 0.3 s; each pass starts a new copy of itself, so it
		/// keeps going as long as this component keeps running coroutines.
		/// </summary>
		public IEnumerator moveWater()
		{
				GameObject.Find ("water").transform.localScale = new Vector3 (1, 1, 1);
				yield return new WaitForSeconds (.3f);

				GameObject.Find ("water").transform.localScale = new Vector3 (-1, 1, 1);
				yield return new WaitForSeconds (.3f);
				StartCoroutine(moveWater());
	}
			
		/// <summary>
		/// Maps a hint number to fixed start and end points for the pointer. iTween.Stop first
		/// clears any looping move; a k with no branch, such as 11 to 14, leaves the pointer
		/// stopped where it is with its visibility unchanged. Here 15 is used at start and for each
		/// new scoop, 16 after a scoop, and 17 once the water appears.
		/// </summary>
		void showPointer (int k) {
				 Debug.Log("k value"+k);
				iTween.Stop (GameObject.Find ("Pointer"));
				if (k == 0) {
					CallPointer (9.71581f,
					             0.5189605f,
					             12.69094f,
					             -0.8006537f);	
				
				}
				if (k == 1) {
					CallPointer (9.739802f,
					             -1.25652f,
					             12.69094f,
					             -0.8006537f);	
				}
				
				if (k == 2) {
					CallPointer (10.96344f,
					             -2.648113f,
					             12.69094f,
					             -0.8006537f);	
				
				}
				if (k == 3) {
				 CallPointer (15.97798f,
				             1.022813f,
				             12.69094f,
				             -0.8006537f);	
				}
				if (k == 4) {
					CallPointer (16.40985f,
					             -0.8486395f,
					             12.69094f,
					             -0.8006537f);	
				}
				if (k == 5) {
					CallPointer (15.81003f,
					             -2.336205f,
					             12.69094f,
					             -0.8006537f);	
				}
				if (k == 6) {
					CallPointer (13.81861f,
					             -2.576134f,
					             12.69094f,
					             -0.8006537f);	
				}
				if (k == 7) {
					CallPointer (9.661061f,
					             0.04204297f,
					             12.69094f,
					             -0.8006537f);	
				}
				if (k == 8) {
					CallPointer (9.867622f,
					             -2.478011f,
					             12.69094f,
					             -0.8006537f);	
				}

				if (k == 9) {
					CallPointer (15.9612f,
					             0.2692614f,
					             12.69094f,
					             -0.8006537f);	
				}
				if (k == 10) {
					CallPointer (15.75464f,
					             -1.197328f,
					             12.69094f,
					             -0.8006537f);	
				}
				
				if (k == 15) {
						CallPointer (22.44072f,
						             - 1.49894f,
						             19.99666f,
						             - 1.017825f);	
				
				}
				if (k == 16) {
					CallPointer (21.02701f,
					             -1.116897f,
					             24.55399f,
					             -0.9187529f);	
				}
				
				if (k == 17) {
					CallPointer (25.23437f,
					             -0.0925774f,
					             21.54088f,
					             -0.3841688f);	
				}
				
		}
}
