/*
 * Runs one Unity scene as a chain of timed steps, linked by iTween completion callbacks and
 * coroutines that restart themselves. Start schedules an intro that fades and wobbles the sprites
 * named fire (1) and fire (2), then reveals the next button. Button handlers (btnSelection,
 * onItemsPress, crossBtn) slide picker panels in and out and record a sprite-name prefix and an
 * item number. Those two values are later joined into tk2d sprite names, which onItemsPress and
 * Update use to retint, swap or spawn sprites. A separate pan sequence started by bakingScene
 * passes control between reversePanEfect, placeonTable and takeBack by iTween onComplete names,
 * coordinated through pizzaBakingStarted and countBaking. Objects are looked up by name with
 * GameObject.Find at each use, so scene object names and active states must match these strings.
 */
using UnityEngine;
using System.Collections;


public class Freezing : MonoBehaviour {

	/// <summary>
	/// Click sound on this object, played by btnSelection and crossBtn.
	/// </summary>
	private AudioSource thisAudio;
	/// <summary>
	/// Prefix of the open picker's sprite names; Update and onItemsPress append selectedItem and
	/// ")" to it, so "topping (" with item 3 gives "topping (3)".
	/// </summary>
	private string dialgueCategory;
	private string imageStr;
	/// <summary>
	/// Picker panels in button order: btnSelection(i) opens dialgues[i - 1] and sends every other
	/// panel up out of view.
	/// </summary>
	public GameObject[] dialgues;
	/// <summary>
	/// Count of finished pan round trips; takeBack raises it from 0 to 1, and once it is 1,
	/// placeonTable ends the cycle.
	/// </summary>
	private int countBaking;
	/// <summary>
	/// Set to 1 by eatBtn; together with startEating it switches Update's clicks to the eating
	/// branch.
	/// </summary>
	private int sceneno;
	/// <summary>
	/// isDialogueDisable is true after a picker closes and gates placing candies or toppings in
	/// Update; pizzaBakingStarted selects the branch reversePanEfect and placeonTable take.
	/// </summary>
	private bool isDialogueDisable,pizzaBakingStarted,isPizzaDone,isCheese,startEating,isCaptureStarted,isOvenSwitchEnable,isPattiePlaced;
	/// <summary>
	/// picCount numbers screenshot files so each capture gets a new name: ScreenShot1.png, then
	/// ScreenShot2.png.
	/// </summary>
	private int picCount,toolCounter;
	/// <summary>
	/// Prefix for changeShapes' sprite names; placeonTable also checks it for "heart".
	/// </summary>
	private string sauceTypes = "circle";
	/// <summary>
	/// selectedItem is the 1-based item picked in the current category; tempShape builds "shape" +
	/// tempShape + "1", which is "shape11" at its start value.
	/// </summary>
	private int selectedItem =1,tempSauce=1,tempShape=1;
	/// <summary>
	/// Alpha of PizzaShape, raised by changeOpacity: 0.5 becomes 0.51 on the first pass, then grows
	/// by 0.1 per pass.
	/// </summary>
	float inc = 0.5f;
	/// <summary>
	/// Suffix counter shared by all spawned sprites; because of post-increment, the first clone is
	/// named item1 or custom1, and Arrcount then receives 2.
	/// </summary>
	int count = 1;
	/// <summary>
	/// Shared by startMixing and doughSteam, so whichever runs later starts from the value the
	/// other left.
	/// </summary>
	private float value = 0.5f;
	/// <summary>
	/// Alpha of fire (1), raised by startMixingFunc2.
	/// </summary>
	private float valuee=0.1f;
	/// <summary>
	/// Alpha that startSteam1 counts down from 1.
	/// </summary>
	private float ValueSteam=1f;


	public GameObject[] moulds;


	/// <summary>
	/// Hides the next button until enableNextBtn shows it. Picks the fire (2) sprite named after
	/// GameManager's selected flavour plus "_03", then starts the intro timeline.
	/// </summary>
	void Start () {
		thisAudio = GetComponent<AudioSource> ();
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled=false;
		GameObject.Find ("fire (2)").GetComponent<tk2dSprite> ().SetSprite (GameManager.Instance.selectedFlavour + "_03");
		StartCoroutine (startFreezing ());

	}

	void Update(){
		// The screenshot file appears only after the capture call returns, so this polls each
		// frame for the newest file in persistentDataPath and stops the spinner once it exists.
		if (isCaptureStarted && System.IO.File.Exists (Application.persistentDataPath + "/ScreenShot" + picCount + ".png")) {
			Handheld.StopActivityIndicator ();
			isCaptureStarted = false;
		}
		// && binds tighter than ||, so this passes on a touch that began or a left-mouse press;
		// the inner check below then lets only the mouse press through.
		if (Input.touchCount > 0 && Input.GetTouch (0).phase == TouchPhase.Began || Input.GetMouseButtonDown (0)) {
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			// Only objects with a 3D collider can be hit by this ray.
			if (Physics.Raycast(ray, out hit))
			{
				if(Input.GetMouseButtonDown(0))
				{	
					if (hit.transform.name.Contains("donutMaterial"))
					{
						if(dialgueCategory=="candies ("||dialgueCategory=="topping (")
						{
							if(isDialogueDisable)
							{
								// Each clone becomes a child of donutMaterial, using the
								// ScreenToppings sprite's collection and the name built from
								// category and item.
								GameObject myClone1=new GameObject("item"+count++);
								myClone1.transform.parent=GameObject.Find ("donutMaterial").transform;
								myClone1.AddComponent<tk2dSprite>();
								myClone1.GetComponent<tk2dSprite>().Collection=GameObject.Find ("ScreenToppings").GetComponent<tk2dSprite>().Collection;
								myClone1.GetComponent<tk2dSprite>().SetSprite(dialgueCategory+selectedItem+")");
								if(dialgueCategory=="topping (")
								{
									myClone1.transform.localScale=new Vector3(1.2f,1.2f,1.2f);
								}
								myClone1.GetComponent<tk2dSprite>().SortingOrder=14;

								// The click is converted at depth 10 from the camera, and the
								// result is assigned as a local position under donutMaterial.
								myClone1.transform.localPosition=Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y,10));
							}
						}

						// Once eatBtn has run, each click on donutMaterial starts the eat sound
						// unless it is already playing.
						if (sceneno == 1 && startEating) {
							if (!GameObject.Find ("eatSOund").GetComponent<AudioSource> ().isPlaying) {
								GameObject.Find ("eatSOund").GetComponent<AudioSource> ().Play ();
							}
							// Leaves a copy of the object named mask at the click point, one per
							// click.
							Instantiate (GameObject.Find ("mask"), Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10)), Quaternion.identity);
						}
					
					}	
				}
			}
		}
	}
	public void backBtn()
	{
		// Level numbers are build-settings indices: back goes to 3, next goes to 5.
		Application.LoadLevel (3);

	}
	public void nextBtn(){
		Application.LoadLevel (5);
	}


	/// <summary>
	/// Opens picker i (1 to 5): the matching panel drops in, the others leave, and the category
	/// prefix is set for later clicks.
	/// </summary>
	public void btnSelection(int i)
	{
		// Raises the background cover to order 10 while a picker is open; showDialgue drops it
		// back to -10 after the panels leave.
		GameObject.Find ("bgSprRend (3)").GetComponent<SpriteRenderer> ().sortingOrder = 10;
		thisAudio.Play ();

		isDialogueDisable=false;
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",-5.98f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.1f));
		iTween.MoveTo(GameObject.Find("prev"),iTween.Hash("y",-5.98f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.1f));
		for (int j=0; j<dialgues.Length; j++) {
			
			if (i == j + 1) {
				Debug.Log ("inside if dialgues");
				dialgues [j].SetActive (true);
				// Undoes the iTween.Pause that endDialogue left on this panel, so it can move
				// again.
				iTween.Resume(dialgues[j]);
				// showItems is named as the completion target; it does nothing.
				iTween.MoveTo (dialgues [j], iTween.Hash ("y", -1.29f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", .4f,"onComplete","showItems","oncompletetarget",this.gameObject));
			} else {
				iTween.MoveTo (dialgues [j], iTween.Hash ("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", .4f));
				Debug.Log ("inside else dialgues");
			}
		}


		// Maps button numbers to prefixes: 1 cooked, 2 topping, 3 candies, 4 expressions, 5 bear.
		// Any other number keeps the previous category.
		if(i==1)
		{
			dialgueCategory="cooked (";
			GameObject.Find("pattyBtn").GetComponent<MeshRenderer>().enabled=false;
		}
		else if(i==2)
		{
			dialgueCategory="topping (";
		}
		else if(i==3)
		{
			dialgueCategory="candies (";
		}
		else if(i==4)
		{
			dialgueCategory="expressions (";
		}
		else if(i==5)
		{
			dialgueCategory="bear (";
			GameObject.Find ("next").GetComponent<tk2dButton>().enabled=true;
			GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled=true;
		}

		// These lines run for every i, so after the i == 5 branch only next's renderer stays on,
		// and both buttons stay inert until onItemsPress or crossBtn enables them.
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled=false;
	}

	public void showItems()
	{
	}

	/// <summary>
	/// Applies the item k chosen in the open picker, closes the pickers and restores next and prev.
	/// </summary>
	public void onItemsPress(int k)
	{
		emitSpark ();
		GameObject.Find ("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled=true;
	

		// Both slides name endDialogue as their completion, so it runs once per slide, twice per
		// press.
		iTween.MoveTo(GameObject.Find("dialog1"),iTween.Hash("x",-3.48f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.3f,"onComplete","endDialogue","oncompletetarget",this.gameObject));
		iTween.MoveTo (GameObject.Find ("dialog2"), iTween.Hash ("x", 4.73f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", .3f, "onComplete", "endDialogue", "oncompletetarget", this.gameObject));
	
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",-4.08f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.1f));
		iTween.MoveTo(GameObject.Find("prev"),iTween.Hash("y",-4.08f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.1f));


		selectedItem = k;
		isDialogueDisable=true;

		if (dialgueCategory == "circle (" || dialgueCategory == "flower (" || dialgueCategory == "heart (" || dialgueCategory == "mickey (") {
			GameObject.Find ("donut (1)").GetComponent <tk2dSprite>().color=new Color (1,1,1,1);
			GameObject.Find ("donut (1)").GetComponent <tk2dSprite>().SetSprite (dialgueCategory + selectedItem + ")");
		}

		// The cooked category starts the powder step: selectedFlavor tints and animates Powder,
		// and the bowl and powder are shown.
		if (dialgueCategory == "cooked (") {
			selectedFlavor (selectedItem);

			GameObject.Find ("PowderBowl").GetComponent<MeshRenderer> ().enabled = true;
			GameObject.Find ("Powder").GetComponent<MeshRenderer> ().enabled = true;

		}
		if (dialgueCategory == "bear (") {
			GameObject.Find ("ScreenBear").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			GameObject.Find ("ScreenBear").GetComponent<tk2dSprite> ().SetSprite ("bear (" + selectedItem + ")");
		}
		// Spawns a draggable sprite named custom plus the counter under CupCover, tagged custom,
		// and stores the counter in GameManager.Instance.Arrcount.
		if (dialgueCategory == "fruit") {
			GameObject fruitClone = new GameObject ("custom" + count++);
			fruitClone.transform.parent = GameObject.Find ("CupCover").transform;
			fruitClone.AddComponent<tk2dSprite> ();
			fruitClone.GetComponent<tk2dSprite> ().Collection = GameObject.Find ("Flavour").GetComponent<tk2dSprite> ().Collection;
			fruitClone.GetComponent<tk2dSprite> ().SetSprite ("fruit" + selectedItem);
			fruitClone.GetComponent<tk2dSprite> ().SortingOrder = 17;
			fruitClone.transform.localPosition = new Vector3 (0.07f, 2.71f, 10);
			fruitClone.AddComponent<Drag> ();
			fruitClone.transform.tag = "custom";
			GameManager.Instance.Arrcount = count;
		}
		if (dialgueCategory == "toppings") {
			GameObject toppingClone = new GameObject ("custom" + count++);
			toppingClone.transform.parent = GameObject.Find ("CupCover").transform;
			toppingClone.AddComponent<tk2dSprite> ();
			toppingClone.GetComponent<tk2dSprite> ().Collection = GameObject.Find ("Flavour").GetComponent<tk2dSprite> ().Collection;
			toppingClone.GetComponent<tk2dSprite> ().SetSprite ("toppings" + selectedItem);
			toppingClone.GetComponent<tk2dSprite> ().SortingOrder = 17;
			toppingClone.transform.localPosition = new Vector3 (-0.1472752f, 1.974844f, 10);
			toppingClone.AddComponent<Drag> ();
			toppingClone.transform.tag = "custom";
			// Of the categories handled here, only toppings re-shows the next button.
			GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = true;
			GameManager.Instance.Arrcount = count;
		}

	}

	/// <summary>
	/// Retextures children 1 to 6 of sauceDialgue (child 0 is skipped) with names such as
	/// "circlesauce (2)" built from sauceTypes.
	/// </summary>
	private void changeShapes()
	{
		for (int j = 1; j <= 6; j++) {
			GameObject.Find ("sauceDialgue").transform.GetChild (j).gameObject.GetComponent<tk2dSprite> ().SetSprite (sauceTypes + "sauce (" + j + ")");
		}
	}

	/// <summary>
	/// Closes the pickers without applying a choice and restores the patty, next and prev buttons.
	/// </summary>
	public void crossBtn()
	{
		thisAudio.Play ();
		GameObject.Find ("pattyBtn").GetComponent<MeshRenderer> ().enabled = true;
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled=true;

		iTween.MoveTo(GameObject.Find("dialog1"),iTween.Hash("x",-3.48f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.3f,"onComplete","endDialogue","oncompletetarget",this.gameObject));
		iTween.MoveTo (GameObject.Find ("dialog2"), iTween.Hash ("x", 4.73f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", .3f, "onComplete", "endDialogue", "oncompletetarget", this.gameObject));

		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",-4.17f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.1f));
		iTween.MoveTo(GameObject.Find("prev"),iTween.Hash("y",-4.17f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.1f));

		isDialogueDisable=true;
		// Ends every coroutine started by this behaviour, including the endless flavorMixing,
		// changeOpacity and particleSys loops and any pending enableNextBtn or bake-cycle waits;
		// iTween tweens keep running.
		StopAllCoroutines ();
	}

	/// <summary>
	/// Pauses the tweens already on each panel, then sends every panel up to 9.49; each finished
	/// slide calls showDialgue.
	/// </summary>
	private void endDialogue()
	{
		for (int j=0; j<dialgues.Length; j++) {
			iTween.Pause(dialgues[j]);
			iTween.MoveTo (dialgues [j], iTween.Hash ("y", 9.49f, "islocal", true, "easeType", iTween.EaseType.linear, "time", .4f,"onComplete","showDialgue","oncompletetarget",this.gameObject));
		}
	}

	private void showDialgue()
	{
		GameObject.Find ("bgSprRend (3)").GetComponent<SpriteRenderer> ().sortingOrder = -10;
	}



	/// <summary>
	/// Pulses every child except the first of each non-null panel: 0.1 larger for 0.2 s, then back,
	/// so about 0.4 s per child, one after another.
	/// </summary>
	IEnumerator scaleUpEffect()
	{
		for (int j=0; j<dialgues.Length; j++) {
			if (dialgues [j] != null) {
				for (int k=0; k<dialgues[j].transform.childCount;k++) {
					float x = dialgues [j].transform.GetChild (k).gameObject.transform.localScale.x;
					float y = dialgues [j].transform.GetChild (k).gameObject.transform.localScale.y;
					if (k != 0) {
						iTween.ScaleTo (dialgues [j].transform.GetChild (k).gameObject, iTween.Hash ("x", x + .1f, "y", y + .1f, "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
						yield return new WaitForSeconds (0.2f);
						iTween.ScaleTo (dialgues [j].transform.GetChild (k).gameObject, iTween.Hash ("x", x, "y", y, "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
						yield return new WaitForSeconds (0.2f);
					}
				}
			}
		}
	}

	/// <summary>
	/// After one second, gives Cupcake a box collider with fixed centre and size, so the Update
	/// raycast can hit it.
	/// </summary>
	IEnumerator addcol(){
		yield return new WaitForSeconds (1);
		GameObject.Find ("Cupcake").AddComponent<BoxCollider> ();
		GameObject.Find ("Cupcake").GetComponent<BoxCollider> ().center = new Vector3 (0.23f,1.17f,10f);
		GameObject.Find ("Cupcake").GetComponent<BoxCollider> ().size = new Vector3 (5.77f,4f,0);
	}

	/// <summary>
	/// Starts the pan cycle: next and prev are locked, and the pan rises to -1.43, handing over to
	/// reversePanEfect.
	/// </summary>
	void bakingScene(){
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("prev").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled=false;
		iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1f,"onComplete","reversePanEfect","oncompletetarget",this.gameObject));
	}

	/// <summary>
	/// Pan cycle trace: first call (not started, count 0) parents Pizza and lowers the pan, and
	/// placeonTable raises it again; the second call unparents Pizza, starts the shape change and
	/// lowers the pan to takeBack, which resets the flag and returns with count 1. The final pass
	/// raises the pan to -3.19 and ends when takeBack finds count 1.
	/// </summary>
	private void reversePanEfect()
	{
		if (!pizzaBakingStarted) {
			if (countBaking <= 1) {
				GameObject.Find ("Pizza").transform.parent = GameObject.Find ("pan").transform;
				// The downward moves omit islocal, so they target a world y.
				iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-9.845722f,"time",.5f,"easeType","linear","onComplete",string.Empty,"oncompletetarget",this.gameObject));
			}
		}
		else {
			GameObject.Find ("Pizza").transform.parent = null;
			StartCoroutine(changePizzaShape());
			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-9.845722f,"time",.5f,"easeType","linear","onComplete","takeBack","oncompletetarget",this.gameObject));
		}

		// Runs on every call; it only does work while pizzaBakingStarted is false.
		StartCoroutine(placeonTable());
	}

	/// <summary>
	/// After two seconds it sets pizzaBakingStarted, so the next reversePanEfect takes the unparent
	/// branch; on the count-1 pass it also stops the stove sound and re-enables prev.
	/// </summary>
	IEnumerator placeonTable(){
		
		if (!pizzaBakingStarted) {
			Debug.Log ("count baking" + countBaking);
			yield return new WaitForSeconds(2);
			GameObject.Find ("stovesound").GetComponent<AudioSource> ().Play ();
			pizzaBakingStarted = true;
			if (countBaking == 1) {
				GameObject.Find ("stovesound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = true;
				iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-3.19f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1f,"onComplete","reversePanEfect","oncompletetarget",this.transform.gameObject));

				if (sauceTypes == "heart") {
					yield return new WaitForSeconds (1f);
					GameObject.Find ("Pizza").transform.position = new Vector3 (GameObject.Find ("Pizza").transform.position.x, -2.32f, 30);
				}

			} else {
				iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1f,"onComplete","reversePanEfect","oncompletetarget",this.transform.gameObject));
			}
		}
	}

	/// <summary>
	/// countBaking rises right after the return tween starts, so by the time that tween completes
	/// into reversePanEfect the count is already 1.
	/// </summary>
	IEnumerator takeBack()
	{
		if (countBaking < 1) {
			yield return new WaitForSeconds(5);
			pizzaBakingStarted = false;
			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1f,"onComplete","reversePanEfect","oncompletetarget",this.transform.gameObject));
			countBaking++;
		}
	}

	/// <summary>
	/// Waits for the pan to leave, melts cheese-tagged sprites if isCheese is set (each regrows
	/// from scale 0 over 2 s), then starts the fade-in of the baked shape.
	/// </summary>
	IEnumerator changePizzaShape(){
		yield return new WaitForSeconds (0.5f);
		if (isCheese) {
			isCheese = false;
			yield return new WaitForSeconds(0.7f);
			GameObject[] go1 = GameObject.FindGameObjectsWithTag("cheese");
			foreach(GameObject go in go1)
			{
				go.transform.localScale=new Vector3(0,0,0);
				go.GetComponent<tk2dSprite>().Collection=GameObject.Find ("PizzaCheese").GetComponent<tk2dSprite>().Collection;
				go.GetComponent<tk2dSprite>().SetSprite("meltedcheese_03");
				iTween.ScaleTo (go, iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "easeType", iTween.EaseType.linear, "time", 2f));
				go.GetComponent<tk2dSprite>().SortingOrder =15;
			}
		}
		StartCoroutine (changeOpacity (0.01f));
	}

	/// <summary>
	/// The parameter value hides the field of the same name. Each pass restarts itself with no end
	/// condition and reassigns collections and sprites every 0.4 s, until coroutines are stopped or
	/// the scene unloads.
	/// </summary>
	IEnumerator changeOpacity(float value)
	{
		inc+=value;
		yield return new WaitForSeconds (0.4f);

		GameObject.Find ("Mainbg").GetComponent<tk2dSprite> ().Collection = GameObject.Find ("bakePizza").GetComponent<tk2dSprite> ().Collection;
		GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().Collection = GameObject.Find ("bakePizza").GetComponent<tk2dSprite> ().Collection;

		GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().SetSprite ("shape" + tempShape + "1");
		GameObject.Find ("Mainbg").GetComponent<tk2dSprite> ().SetSprite ("bg");

		GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, inc);

		StartCoroutine (changeOpacity (0.1f));
	}
	/// <summary>
	/// Shows an AppLovin ad, stores 8 in Arrcount and reloads level 0.
	/// </summary>
	public void replayBtnPressed()
	{
		adsManager.Instance.showAppLovin ();
		GameManager.Instance.Arrcount = 8;
		Application.LoadLevel (0);
	}
	/// <summary>
	/// Hides the eat button and turns on the eating branch in Update.
	/// </summary>
	public void eatBtn(){
		GameObject.Find ("eat").SetActive (false);
		startEating = true;
		sceneno = 1;

	}

	public void screenshot(){
		// Allows one capture at a time; Update clears the flag once the file exists.
		if (!isCaptureStarted) {
			isCaptureStarted = true;
			Debug.Log ("inside pic");
			picCount++;
			string imagename = "ScreenShot"+picCount+".png";
			Application.CaptureScreenshot (imagename);
			// This checks the bare file name, while Update polls persistentDataPath; the spinner
			// starts whenever the bare name is not found.
			if(!System.IO.File.Exists(imagename))
			{
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
				Handheld.StartActivityIndicator();

			}
		}
	}


		
	/// <summary>
	/// Runs once: the stove turns on, fire (1) starts fading in, the on button is frozen, and the
	/// patty button becomes active and spins.
	/// </summary>
	public void OvenSwitch()
	{
		if (!isOvenSwitchEnable) {
			isOvenSwitchEnable = true;
			StartCoroutine (placeFinishBtn ());
			GameObject.Find ("stovesound").GetComponent<AudioSource> ().Play ();
			StartCoroutine (startMixingFunc2 (GameObject.Find ("fire (1)"), 0.08f));
			iTween.Stop (GameObject.Find ("onBtn"));
			GameObject.Find ("onBtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("Flame").GetComponent<ParticleSystem> ().Play ();
			GameObject.Find ("pattyBtn").GetComponent<rotateEffect1> ().enabled = true;
			GameObject.Find ("pattyBtn").GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("fire (1)").GetComponent<MeshRenderer> ().enabled = true;
		}
	}


	/// <summary>
	/// Raises value by the step every 0.6 s and steps the alpha through bands below 12; above 12.1
	/// it shows the cooked sprite at full alpha. It stops once value passes 19.1, and each repeat
	/// uses pattieCook and 0.7 whatever was passed in.
	/// </summary>
	IEnumerator doughSteam(GameObject obj,float inc)
	{
		
		if (value <= 19.1f) {
			value += inc;
			Debug.Log ("value" + value);
			if (value > 12.1f) {
				GameObject.Find ("pattieCook").GetComponent<tk2dSprite> ().SetSprite ("cooked (" + selectedItem + ")");
				obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 1);
			} else if (value < 3) {
				obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.9f);
			} else if (value < 6) {
				obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.8f);
			} else if (value < 9) {
				obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.9f);
			} else if (value < 12) {
				obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0.8f);
			}

			yield return new WaitForSeconds (0.6f);
			StartCoroutine (doughSteam (GameObject.Find ("pattieCook"), 0.7f));

		}
	}
		

	/// <summary>
	/// Twelve seconds after the oven is switched on, slides the patty button into place.
	/// </summary>
	IEnumerator placeFinishBtn()
	{
		yield return new WaitForSeconds (12f);
		iTween.MoveTo(GameObject.Find("pattyBtn"),iTween.Hash("x",-2.013757f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.6f));
	}

	void emitSpark()
	{
		// The int overload of Random.Range excludes the upper bound, so one of Sparks' first three
		// children plays.
		int i = Random.Range (0, 3);
		GameObject.Find ("Sparks").gameObject.transform.GetChild(i).GetComponent<ParticleSystem> ().Play ();
	}

	/// <summary>
	/// Emits a spark every two seconds, restarting itself with no end condition.
	/// </summary>
	IEnumerator particleSys()
	{

		emitSpark ();
		yield return new WaitForSeconds (2);
		StartCoroutine (particleSys());
	}

	/// <summary>
	/// Stops the stove sound and locks the stove button, then turns it to -90 degrees over one
	/// second before startStove lights the flame.
	/// </summary>
	public void pressOff()
	{
		iTween.Stop(GameObject.Find("stoveBtn"));
		GameObject.Find ("stovesound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("stoveBtn").GetComponent<tk2dButton>().enabled=false;
		iTween.RotateTo(GameObject.Find("stoveBtn"),iTween.Hash("z",-90,"easeType",iTween.EaseType.linear,"time",1f,"onComplete","startStove","oncompletetarget",this.transform.gameObject));
	}

	void startStove()
	{
		GameObject.Find ("Flame").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find("flame2").GetComponent<MeshRenderer>().enabled=true;
	}

	/// <summary>
	/// Waits three seconds, then slides fire (1) into place over two seconds and hands over to
	/// freeingFunc.
	/// </summary>
	IEnumerator startFreezing()
	{
		yield return new WaitForSeconds (3f);
		iTween.MoveTo(GameObject.Find("fire (1)"),iTween.Hash("x",-0.8977365f,"time",2f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","freeingFunc","oncompletetarget",this.transform.gameObject));
	}

	/// <summary>
	/// After 2.3 s, starts the endless wobble and the fade of fire (2), and schedules the next
	/// button ten seconds later.
	/// </summary>
	IEnumerator freeingFunc()
	{
		yield return new WaitForSeconds (2.3f);
	
		StartCoroutine (flavorMixing ());
		StartCoroutine (startMixing(GameObject.Find("fire (2)"),0.05f));


		StartCoroutine (enableNextBtn ());
	}

	IEnumerator enableNextBtn()
	{
		yield return new WaitForSeconds (10);
		GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled=true;
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.680884f,"time",3f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"onComplete",string.Empty,"oncompletetarget",this.gameObject));
		emitSpark ();
	}

	/// <summary>
	/// Shows the water, hides the jug and lifts the patty button.
	/// </summary>
	private void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
	{
		GameObject.Find ("water").GetComponent<MeshRenderer> ().enabled = true;
		GameObject.Find("WaterJug").GetComponent<MeshRenderer>().enabled=false;
		iTween.MoveTo(GameObject.Find("pattyBtn"),iTween.Hash("y",2.99f,"time",2f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete",string.Empty,"oncompletetarget",this.gameObject));
	}

	/// <summary>
	/// Starting from 0.1, adds 0.08 each second: the alpha passes 1 after about 12 steps, and the
	/// loop ends once valuee exceeds 1.7, after about 21 steps.
	/// </summary>
	IEnumerator startMixingFunc2(GameObject obj,float inc)
	{
		if (valuee <= 1.7f) {
			valuee += inc;
			obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, valuee);
			yield return new WaitForSeconds (1);
			StartCoroutine (startMixingFunc2 (GameObject.Find ("fire (1)"), 0.08f));
		}
	}

	/// <summary>
	/// Lowers the alpha by 0.03 every 0.4 s from 1, which takes about 34 steps. Once the value goes
	/// negative, it moves the patty button instead of repeating; repeats always target blackPatch.
	/// </summary>
	IEnumerator startSteam1(GameObject obj,float inc)
	{
		Debug.Log ("inside steaming");
		if (ValueSteam >= 0f) {
			ValueSteam -= inc;
			obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, ValueSteam);
			Debug.Log ("inside value steaming" + ValueSteam);
			yield return new WaitForSeconds (0.4f);
			StartCoroutine (startSteam1 (GameObject.Find ("blackPatch"), 0.03f));

		} else {
			iTween.MoveTo(GameObject.Find("pattyBtn"),iTween.Hash("y",2.871029f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",.6f));
		}
	}




	/// <summary>
	/// Mirrors fire (2) horizontally every 0.4 s, forever.
	/// </summary>
	IEnumerator flavorMixing()
	{
		yield return new WaitForSeconds (.4f);
		GameObject.Find ("fire (2)").transform.localScale=new Vector3(1,1,1);
		yield return new WaitForSeconds (.4f);
		GameObject.Find ("fire (2)").transform.localScale=new Vector3(-1,1,1);
		StartCoroutine (flavorMixing ());
	}


	void hideMeshFunc()
	{
	}

	/// <summary>
	/// Moves the patty button aside, plays the Powder animation and tints it from channel values
	/// divided by 255; i outside 1 to 6 leaves the colour unchanged.
	/// </summary>
	private void selectedFlavor(int i){
		iTween.MoveTo(GameObject.Find("pattyBtn"),iTween.Hash("x",-4.82f,"islocal",true,"easeType",iTween.EaseType.linear,"time",.5f));
		GameObject.Find ("Powder").GetComponent<tk2dSpriteAnimator> ().Play ();
		// Plain assignment replaces any handler set earlier, so onAnimationCompletedd is the only
		// one called.
		GameObject.Find ("Powder").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = onAnimationCompletedd;

		Debug.Log ("temp" + i);
		if (i == 1) {
			GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = new Color (255f/255f,212f/255f,9f/255f);
		} else if (i == 2) {
			GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = new Color (255f/255f,0f/255f,0f/255f,1f);
		} else if (i == 3) {
			GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = new Color (255f/255f,242f/255f,0f/255f,1f);
		} else if (i == 4) {
			GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = new Color (106f/255f,4f/255f,114f/255f);
		} else if (i == 5) {
			GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = new Color (255f/255f,139f/255f,0f/255f,1f);
		} else if (i == 6) {
			GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = new Color (181f/255f,129f/255f,13f/255f,1f);
		}
	}

	/// <summary>
	/// After the powder animation, shows FlavorPowder, deactivates PowderBowl (GameObject.Find no
	/// longer returns it afterwards) and brings in WaterJug (1).
	/// </summary>
	private void onAnimationCompletedd(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
	{
		GameObject.Find ("FlavorPowder").GetComponent<MeshRenderer>().enabled=true;
		GameObject.Find ("PowderBowl").SetActive (false);
		iTween.MoveTo(GameObject.Find("WaterJug (1)"),iTween.Hash("x",-0.74f,"islocal",true,"easeType",iTween.EaseType.linear,"time",.8f));

	}

	/// <summary>
	/// Adds 0.05 every 0.5 s from value's current level: starting at 0.5, the alpha reaches 1 after
	/// 10 steps, and the loop ends once value passes 2.5, after about 40 steps.
	/// </summary>
	IEnumerator startMixing(GameObject obj,float inc)
	{
		if (value <= 2.5f) {
			value += inc;
			obj.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, value);
			yield return new WaitForSeconds (0.5f);
			StartCoroutine (startMixing (GameObject.Find ("fire (2)"), 0.05f));
		}
	}
}
