/*
 * Runs one screen of a cooking game by finding scene objects by name and then tweening, tinting or
 * toggling them in response to button callbacks, screen taps and timed coroutines. Start skins the
 * donut sprites from the flavour stored in GameManager. btnSelection slides one dialogue panel in
 * and sets dialgueCategory. onItemsPress then applies the picked item according to that category,
 * for example by starting the powder pour that later tints the moulds. The stove, pan and baking
 * steps run as chains of iTween onComplete messages and coroutines that restart themselves until a
 * shared counter or float passes a limit. nextCount, countBaking and toolCounter only ever grow,
 * so each branch keyed on them runs once, in the order the callbacks arrive.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;
using System.IO;

public class pattieMaking : MonoBehaviour {

	private AudioSource thisAudio;
	/// <summary>
	/// Button number i maps to dialgues[i - 1]. Start replaces slot 0 with the shape panel it finds
	/// by name for the chosen flavour.
	/// </summary>
	public GameObject[] dialgues;
	/// <summary>
	/// Sprite-name prefix such as "topping (" set by btnSelection; appending selectedItem and ")"
	/// gives names like "topping (3)". It stays null until the first btnSelection call, so no
	/// category branch matches before then.
	/// </summary>
	string dialgueCategory ;
	/// <summary>
	/// Index of the last item picked in onItemsPress, also used by doughSteam to pick the "cooked
	/// (n)" sprite.
	/// </summary>
	int selectedItem = 1;
	int tempSauce =1;
	/// <summary>
	/// Alpha applied to PizzaShape by changeOpacity: 0.5 + 0.01 = 0.51 on the first pass, then 0.1
	/// more on each later pass.
	/// </summary>
	float inc = 0.5f;
	/// <summary>
	/// Post-incremented suffix for spawned object names, so the first stamp is "item1" and count is
	/// 2 afterwards.
	/// </summary>
	int count =1;
	/// <summary>
	/// Progress of doughSteam, starting at 1.4; its alpha bands and the cooked-sprite swap are
	/// keyed on this value.
	/// </summary>
	float value = 1.4f;
	/// <summary>
	/// Alpha of "fire (1)", raised by startMixingFunc2 from 0.1 in steps of 0.08.
	/// </summary>
	float valuee = 0.1f;

	/// <summary>
	/// Alpha of "blackPatch", lowered by startSteam1 from 1 in steps of 0.03.
	/// </summary>
	float ValueSteam = 1f;
	/// <summary>
	/// Number of finished takeBack rounds; reversePanEfect, placeonTable and takeBack all branch on
	/// it.
	/// </summary>
	int countBaking=0;
	int sceneno =0;
	string imageStr;
	/// <summary>
	/// True when no panel is open, that is after an item press or crossBtn. Update only stamps
	/// toppings while it is true, so taps made while choosing from a panel place nothing.
	/// </summary>
	bool isDialogueDisable;
	/// <summary>
	/// Chooses which half of the pan cycle reversePanEfect and placeonTable run: false for the
	/// raising half, true for the baking half.
	/// </summary>
	bool pizzaBakingStarted;
	bool isPizzaDone;
	bool isCheese;
	bool startEating =false;
	/// <summary>
	/// Allows only one screenshot at a time; Update clears it once the image file exists.
	/// </summary>
	bool isCaptureStarted;
	int picCount = 0;
	int toolCounter=0;
	public GameObject mould;
	public GameObject[] moulds;
	/// <summary>
	/// Lets OvenSwitch run its body only on the first press.
	/// </summary>
	bool isOvenSwitchEnable;
	bool isPattiePlaced =false;
	/// <summary>
	/// Prefix for the sauce sprite names in changeShapes and for the heart check in placeonTable.
	/// </summary>
	string sauceTypes = "circle";
	int nextCount;
	/// <summary>
	/// Makes PizzaShape's sprite name "shape" + 1 + "1", that is "shape11".
	/// </summary>
	int tempShape =1;
	// Use this for initialization
	void Start () {
		// The interstitial ad is requested before any scene setup.
		adsManager.Instance.showAdmobIntertitial ();
		GameManager.Instance.isComeFromGameplay = true;
		thisAudio = GetComponent<AudioSource>();
		// The next button stays hidden and unclickable until a later step turns both components
		// back on.
		GameObject.Find("next").GetComponent<tk2dButton>().enabled =false;
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;

		// Arrcount is set to 8 on entry and by replayBtnPressed, and to 0 by backBtn. The "fruit"
		// and "toppings" branches overwrite it with count.
		GameManager.Instance.Arrcount = 8;
		// Flavours 1 and 2 borrow the sprite collection of shape1, and 3 and 4 borrow that of
		// shape2. Both donut objects get the collection, but only "donut" gets a sprite name. Any
		// other flavour value leaves the sprites and dialgues[0] as they are.
		if (GameManager.Instance.selectedFlavour==1) {
			GameObject.Find ("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find ("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("circle_03");
			dialgues[0] = GameObject.Find("CIRCLES");
		} else if (GameManager.Instance.selectedFlavour ==2) {
			GameObject.Find ("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find ("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape1").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("flower_03");
			dialgues[0] = GameObject.Find ("FLOWERS");
		} else if (GameManager.Instance.selectedFlavour ==3) {
			GameObject.Find ("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find ("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("heart_03");
			dialgues[0] = GameObject.Find ("HEARTS");
		} else if (GameManager.Instance.selectedFlavour ==4) {
			GameObject.Find ("donut (1)").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find ("donut").GetComponent<tk2dSprite>().Collection = GameObject.Find("shape2").
				GetComponent<tk2dSprite>().Collection;
			GameObject.Find("donut").GetComponent<tk2dSprite>().SetSprite("mickey_03");
			dialgues[0] = GameObject.Find ("MICKEYS");
		}
		emitSpark ();
		// The mould stays hidden until onAnimationCompletedMould switches it on.
		GameObject.Find("mould").GetComponent<MeshRenderer>().enabled =false;
	}

	// Update is called once per frame
	void Update () {
		// The screenshot is written later than the call that requests it, so Update polls for the
		// file each frame to stop the spinner that screenshot started.
		if (isCaptureStarted && File.Exists (Application.persistentDataPath + "/" + imageStr)) {
			Handheld.StopActivityIndicator ();
			isCaptureStarted = false;
		}
		
		// The outer test accepts a touch or a mouse press, but the raycast also needs
		// GetMouseButtonDown. A touch therefore counts only when Unity also reports it as a left
		// mouse press, and the ray always starts from Input.mousePosition.
		if((Input.touchCount>0 && Input.GetTouch(0).phase== TouchPhase.Began)||Input.GetMouseButtonDown(0))
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
			{
				// Contains matches any object whose name includes "donutMaterial", so a hit on a
				// differently named child does nothing.
				if (hit.transform.name.Contains("donutMaterial"))
				{
					if(dialgueCategory == "candies (" || dialgueCategory=="topping (")
					{

						if(isDialogueDisable == true)
						{
							// Each stamp is a new object parented under donutMaterial with a
							// tk2dSprite that borrows ScreenToppings' collection. For example,
							// with category "candies (" and selectedItem 2, the sprite set is
							// "candies (2)".
							GameObject OB = new GameObject ("item" + count++);

							OB.transform.parent = GameObject.Find ("donutMaterial").transform;
							OB.AddComponent<tk2dSprite> ();
							OB.GetComponent<tk2dSprite> ().Collection = GameObject.Find ("ScreenToppings").GetComponent<tk2dSprite> ().Collection;
							OB.GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + selectedItem + ")");
							if (dialgueCategory == "topping (") {
								// Toppings are drawn at 1.2 times size; candies keep scale 1.
								OB.transform.localScale = new Vector3 (1.2f, 1.2f, 1.2f);
							}
							OB.GetComponent<tk2dSprite> ().SortingOrder = 14;

							// The tap is converted to a world point 10 units in front of the
							// camera and written as the local position under donutMaterial.
							OB.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,
							     Input.mousePosition.y, 10f));
						}

					}
					// In eating mode the bite sound is started only if it is not already playing,
					// so rapid taps do not restart it, but each tap clones the "mask" object at
					// the tap point.
					if (sceneno ==1 &&startEating == true) {
						if(!GameObject.Find("eatSOund").GetComponent<AudioSource>().isPlaying){
							GameObject.Find("eatSOund").GetComponent<AudioSource>().Play();
						}
						Instantiate(GameObject.Find("mask"),Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x,Input.mousePosition.y, 10f)), Quaternion.identity);
					}
				}

			}
		}
	}

	/// <summary>
	/// Resets Arrcount and loads build index 0.
	/// </summary>
	public void backBtn()
	{

		GameManager.Instance.Arrcount = 0;
		thisAudio.Play ();
		Application.LoadLevel (0);
	}


	/// <summary>
	/// Called by name as the onComplete of the camera slide in nextBtn, so renaming it breaks that
	/// chain.
	/// </summary>
	void enableMould(){
		mould.SetActive (true);
		StartCoroutine (startMouldAnimation ());
	}

	/// <summary>
	/// The first press slides the camera and then calls enableMould. The second press loads build
	/// index 2. Later presses do nothing.
	/// </summary>
	public void nextBtn()
	{   
		nextCount++;
		if (nextCount == 1) {
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 19.23f,
				"islocal", true, "easeType", iTween.EaseType.spring, "time", 2f, 
				"onComplete", "enableMould", "oncompletetarget", gameObject));
		}else if(nextCount == 2){
			Application.LoadLevel (2);

		}
	}

	/// <summary>
	/// Raises the bgSprRend (3) backdrop to sorting order 10 behind the panel; showDialgue drops it
	/// back to -10. Panel i - 1 slides to y -1.29 and every other panel slides to y 9.49, so an i
	/// outside 1..dialgues.Length sends all panels away. Resume undoes the Pause that endDialogue
	/// applies to the panels.
	/// </summary>
	public void btnSelection(int i)
	{
		GameObject.Find ("bgSprRend (3)").GetComponent<SpriteRenderer> ().sortingOrder = 10;
		thisAudio.Play ();
		isDialogueDisable = false;
		iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("y",-5.98f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1));
		iTween.MoveTo(GameObject.Find ("prev"),iTween.Hash("y",-5.98f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1));
		for (int j=0; j<dialgues.Length; j++) {

			if(i==j+1)
			{
				Debug.Log ("inside if dialgues");
				dialgues[j].SetActive(true);
				iTween.Resume(dialgues[j]);
				iTween.MoveTo(dialgues[j],iTween.Hash("y",-1.29,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.4,"onComplete","showItems","oncompletetarget",gameObject));

			}
			else
			{
				iTween.MoveTo(dialgues[j],iTween.Hash("y",9.49,"islocal",true,
					"easeType",iTween.EaseType.easeInOutBounce,"time",0.4));
				Debug.Log ("inside else dialgues");
			}


		}
		// Categories 1 to 5 map to cooked, topping, candies, expressions and bear. Category 1 also
		// hides pattyBtn's renderer until crossBtn shows it again.
		if(i == 1)
		{
			dialgueCategory = "cooked (";
			GameObject.Find ("pattyBtn").GetComponent<MeshRenderer> ().enabled = false;
		}
		else if(i ==2)
		{
			dialgueCategory = "topping (";
		}
		else if(i ==3)
		{
			dialgueCategory = "candies (";

		}
		else if(i ==4)
		{
			dialgueCategory = "expressions (";
		}
		else if(i ==5)
		{
			dialgueCategory = "bear (";
			// These lines show the next button for category 5.
			GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;

		}
		// This runs after every branch, so even for i == 5 the next button's tk2dButton ends
		// disabled. Only its renderer stays on until onItemsPress or crossBtn re-enable it.
		GameObject.Find("next").GetComponent<tk2dButton>().enabled =false;
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled =false;
	}

	public void showItems()
	{
	}

	/// <summary>
	/// Closes the panel and applies item k to the current category. Both dialog1 and dialog2 name
	/// endDialogue as their onComplete, so it runs twice per close.
	/// </summary>
	public void onItemsPress(int k)
	{
		emitSpark();
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource> ().Play ();
		GameObject.Find("next").GetComponent<tk2dButton>().enabled =true;
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled =true;

		iTween.MoveTo(GameObject.Find ("dialog1"),iTween.Hash("x",-3.48,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.3,"onComplete","endDialogue","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find ("dialog2"),iTween.Hash("x",4.73,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.3,"onComplete","endDialogue","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",-4.08f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1));
		iTween.MoveTo(GameObject.Find("prev"),iTween.Hash("y",-4.08f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1));
		selectedItem =  k;
		// Setting this to true lets Update stamp toppings with the new selectedItem.
		isDialogueDisable = true;
		if(dialgueCategory == "circle (" || dialgueCategory == "flower (" || dialgueCategory == "heart (" || dialgueCategory == "mickey (")
		{
			// Full alpha is set before the shape sprite is swapped, so the shape shows at full
			// opacity.
			GameObject.Find ("donut (1)").GetComponent<tk2dSprite>().color = new Color (1f, 1f, 1f, 1f);
			GameObject.Find ("donut (1)").GetComponent<tk2dSprite>().SetSprite(dialgueCategory + selectedItem + ")");
		}
		if(dialgueCategory == "topping (")
		{

		}
		if(dialgueCategory == "candies (")
		{

		}
		if(dialgueCategory == "cooked (")
		{
			// For the cooked category the same index drives both the pour animation and the colour
			// choice, and the bowl and powder are made visible to show the pour.
			selectedFlavor(selectedItem);
			GameObject.Find ("PowderBowl").GetComponent<MeshRenderer>().enabled =true;
			GameObject.Find ("Powder").GetComponent<MeshRenderer>().enabled =true;

		}

		if(dialgueCategory == "bear (")
		{
			GameObject.Find ("ScreenBear").GetComponent<tk2dSprite>().color = new Color(1f, 1f, 1f, 1f);
			// For example, k = 4 shows "bear (4)" on ScreenBear.
			GameObject.Find ("ScreenBear").GetComponent<tk2dSprite>().SetSprite("bear ("+selectedItem+")");	
		}
		if(dialgueCategory == "fruit")
		{
			// Creates a draggable sprite under CupCover tagged "custom" and stores the incremented
			// count. Making "custom1" leaves count and Arrcount at 2.
			GameObject OB = new GameObject ("custom" + count++);
			OB.transform.parent = GameObject.Find ("CupCover").transform;
			OB.AddComponent<tk2dSprite>();
			OB.GetComponent<tk2dSprite>().Collection = GameObject.Find ("Flavour").
				GetComponent<tk2dSprite>().Collection;
			OB.GetComponent<tk2dSprite>().SetSprite("fruit"+selectedItem);
			OB.GetComponent<tk2dSprite>().SortingOrder = 17;
			OB.transform.localPosition = new Vector3(0.07f,2.71f,10f);
			OB.AddComponent<Drag> ();
			OB.transform.tag = "custom";
			GameManager.Instance.Arrcount = count;
		}
		// Same as the fruit branch but at a different position, and it also re-enables the next
		// button.
		if(dialgueCategory == "toppings")
		{
			GameObject OB = new GameObject ("custom" + count++);
			OB.transform.parent = GameObject.Find ("CupCover").transform;
			OB.AddComponent<tk2dSprite>();
			OB.GetComponent<tk2dSprite>().Collection = GameObject.Find ("Flavour").
				GetComponent<tk2dSprite>().Collection;
			OB.GetComponent<tk2dSprite>().SetSprite("toppings"+selectedItem);
			OB.GetComponent<tk2dSprite>().SortingOrder = 17;
			OB.transform.localPosition = new Vector3(-0.1472752f,1.974844f,10f);
			OB.AddComponent<Drag> ();
			OB.transform.tag = "custom";
			GameObject.Find("next").GetComponent<tk2dButton>().enabled =true;
			GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
			GameManager.Instance.Arrcount = count;
		}
	}
	/// <summary>
	/// Sets children 1 to 6 of sauceDialgue and skips child 0, so the panel needs at least seven
	/// children. With the default prefix, the first name set is "circlesauce (1)".
	/// </summary>
	void changeShapes()
	{
		for (int i =1; i<=6; i++) {
			GameObject.Find ("sauceDialgue").transform.GetChild (i).gameObject.GetComponent<tk2dSprite> ().SetSprite (sauceTypes + "sauce (" + i + ")");
		}
	}

	/// <summary>
	/// Closes the open panel without choosing anything, restores pattyBtn's renderer and returns
	/// next and prev to y -4.17.
	/// </summary>
	public void crossBtn()
	{
		thisAudio.Play ();
		GameObject.Find ("pattyBtn").GetComponent<MeshRenderer> ().enabled = true;
		GameObject.Find("next").GetComponent<tk2dButton>().enabled =true;
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled =true;

		iTween.MoveTo(GameObject.Find ("dialog1"),iTween.Hash("x",-3.48,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.3,"onComplete","endDialogue","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find ("dialog2"),iTween.Hash("x",4.73,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.3,"onComplete","endDialogue","oncompletetarget",gameObject));
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("y",-4.17f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1));
		iTween.MoveTo(GameObject.Find("prev"),iTween.Hash("y",-4.17f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1));
		isDialogueDisable = true;
		// This stops every coroutine on this component, including any baking, steam, fire or mould
		// timers that are running.
		StopAllCoroutines ();
	}

	/// <summary>
	/// Pauses the slide-in tween on each panel and sends every panel to y 9.49; each completion
	/// calls showDialgue.
	/// </summary>
	void endDialogue()
	{
		for (int j=0;j<dialgues.Length;j++)
		{
			iTween.Pause (dialgues[j]);
			iTween.MoveTo(dialgues[j],iTween.Hash("y",9.49,"islocal",true,"easeType",iTween.EaseType.linear,"time",0.4,"onComplete","showDialgue","oncompletetarget",gameObject));
		}

	}

	void showDialgue()
	{
		// Puts the backdrop raised by btnSelection back behind the scene.
		GameObject.Find ("bgSprRend (3)").GetComponent<SpriteRenderer> ().sortingOrder = -10;
	}

	/// <summary>
	/// Pulses every child except index 0 of each non-null panel, growing it by 0.1 and then
	/// restoring it, for 0.4 s per child. A panel with five children pulses four of them and takes
	/// 1.6 s.
	/// </summary>
	IEnumerator scaleUpEffect()
	{
		for(int j=0; j<dialgues.Length;j++)
		{
			if (dialgues [j] != null) {
				for (int i = 0; i < dialgues [j].transform.childCount; i++) {
					var x = dialgues [j].transform.GetChild (i).gameObject.transform.localScale.x;
					var y = dialgues [j].transform.GetChild (i).gameObject.transform.localScale.y;
					if (i != 0) {
						iTween.ScaleTo (dialgues [j].transform.GetChild (i).gameObject, iTween.Hash ("x", x+0.1, "y", y+0.1, "easeType", iTween.EaseType.easeInBounce, "time", 0.1));
						yield return new WaitForSeconds (0.2f);
						iTween.ScaleTo (dialgues[j].transform.GetChild (i).gameObject, iTween.Hash ("x", x, "y", y, "easeType", iTween.EaseType.easeInBounce, "time", 0.1));
						yield return new WaitForSeconds (0.2f);
				}

			}
		}
	}
    }

	/// <summary>
	/// After one second, adds a flat box collider to Cupcake so raycasts can hit it.
	/// </summary>
	IEnumerator addcol()
	{
		yield return new WaitForSeconds (1);
		GameObject.Find ("Cupcake").AddComponent<BoxCollider> ();
		GameObject.Find ("Cupcake").GetComponent<BoxCollider> ().center = new Vector3 (0.23f,1.17f,10f);
		GameObject.Find ("Cupcake").GetComponent<BoxCollider> ().size = new Vector3 (5.77f,4f,0f);
	}
	/// <summary>
	/// Locks navigation and lowers the pan; its arrival calls reversePanEfect, which starts the
	/// baking cycle.
	/// </summary>
	void bakingScene()
	{
		GameObject.Find ("next").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = false;
		iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,
			"time",1.0f,"onComplete","reversePanEfect","oncompletetarget",gameObject));
	}
	/// <summary>
	/// In the raising half, while countBaking is 0 or 1, the pizza is parented to the pan so it
	/// rides along. In the baking half it is unparented, its look begins to change, and the pan's
	/// drop ends in takeBack. placeonTable is started in both halves but does nothing in the baking
	/// half.
	/// </summary>
	void reversePanEfect()
	{
		if (pizzaBakingStarted == false) {
			if (countBaking <= 1) {
				GameObject.Find ("Pizza").transform.parent = GameObject.Find ("pan").transform;
				iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y",-9.845722f, "time", .5f, "easeType", "linear", "onComplete", "", "oncompletetarget", gameObject));

			}
		} else {
			
			GameObject.Find ("Pizza").transform.parent = null;
			StartCoroutine (changePizzaShape ());
			iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -9.845722f, "time", .5f, "easeType", "linear", "onComplete", "takeBack", "oncompletetarget", gameObject));
		}
		StartCoroutine(placeonTable());
	}
	/// <summary>
	/// After 2 s, marks baking as started and lifts the pan, whose arrival runs reversePanEfect's
	/// baking half. When countBaking is 1 this is the final round: the stove sound stops, prev is
	/// re-enabled, and for heart sauce the pizza is moved to y -2.32 one second later.
	/// </summary>
	IEnumerator placeonTable()
	{
		if (pizzaBakingStarted == false) {
			Debug.Log ("count baking" + countBaking);
			yield return new WaitForSeconds (2f);
			GameObject.Find ("stovesound").GetComponent<AudioSource> ().Play ();
			pizzaBakingStarted = true;
			if (countBaking == 1) {
				GameObject.Find ("stovesound").GetComponent<AudioSource> ().Stop ();
				GameObject.Find ("prev").GetComponent<tk2dButton> ().enabled = true;
				iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -3.19, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1.0f, "onComplete", "reversePanEfect", "oncompletetarget", transform.gameObject));
				if (sauceTypes == "heart") {
					yield return new WaitForSeconds (1f);
					GameObject.Find ("Pizza").transform.position = new Vector3 (GameObject.Find ("Pizza").transform.position.x, -2.32f, 30f);

				}
			} else {
				iTween.MoveTo (GameObject.Find ("pan"), iTween.Hash ("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1.0f, "onComplete", "reversePanEfect", "oncompletetarget", transform.gameObject));
			}
		}
	}
	/// <summary>
	/// With countBaking at 0, it waits 5 s, clears the started flag and lifts the pan again. It
	/// increments countBaking in the same frame, so the following placeonTable takes the final
	/// branch. Once countBaking is 1 it does nothing, which ends the cycle.
	/// </summary>
	IEnumerator takeBack()
	{
		if(countBaking<1){
			yield return new WaitForSeconds (5f);
			pizzaBakingStarted = false;
			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,
				"easeType",iTween.EaseType.linear,"time",1.0f,"onComplete","reversePanEfect","oncompletetarget",transform.gameObject));
			countBaking++;
		}
	}


	/// <summary>
	/// Cheese melts only once per isCheese flag: each object tagged "cheese" shrinks to zero,
	/// switches to the melted sprite and grows back over 2 s before the fade starts.
	/// </summary>
	IEnumerator changePizzaShape ()
	{
		yield return new WaitForSeconds (.5f);
		if (isCheese){
			isCheese = false;
			yield return new WaitForSeconds (0.7f);
			GameObject[] go1 = GameObject.FindGameObjectsWithTag ("cheese");
			foreach (GameObject A in go1) {
				A.transform.localScale = new Vector3 (0f, 0f, 0f);
				A.GetComponent<tk2dSprite> ().Collection = GameObject.Find ("PizzaCheese").GetComponent<tk2dSprite> ().Collection;
				A.GetComponent<tk2dSprite> ().SetSprite ("meltedcheese_03");
				iTween.ScaleTo (A, iTween.Hash ("x", 1f, "y", 1f, "z", 1f, "easeType", iTween.EaseType.linear, "time", 2f));
				A.GetComponent<tk2dSprite> ().SortingOrder = 15;
			}
		}

		StartCoroutine (changeOpacity(0.01f));	
	}

	/// <summary>
	/// Each pass adds value to inc, waits 0.4 s, applies the baked background and shape with alpha
	/// inc, and then starts itself again with 0.1. Alpha goes 0.51, 0.61, 0.71 and so on, and the
	/// chain has no exit condition.
	/// </summary>
	IEnumerator changeOpacity(float value)
	{
		inc += value;
			yield return new WaitForSeconds (0.4f);
			GameObject.Find ("Mainbg").GetComponent<tk2dSprite> ().Collection = GameObject.Find ("bakePizza").GetComponent<tk2dSprite> ().Collection;
			GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().Collection = GameObject.Find ("bakePizza").GetComponent<tk2dSprite> ().Collection;
		GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().SetSprite ("shape"+tempShape+"1");	
		GameObject.Find ("Mainbg").GetComponent<tk2dSprite> ().SetSprite ("bg");
		GameObject.Find ("PizzaShape").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, inc);
		StartCoroutine (changeOpacity(0.1f));	
	}
	/// <summary>
	/// Shows the AppLovin ad, restores Arrcount to 8 and loads build index 0.
	/// </summary>
	public void replayBtnPressed(){
		adsManager.Instance.showAppLovin ();
		GameManager.Instance.Arrcount = 8;
		Application.LoadLevel (0);
	}
	public void eatBtn()
	{
		// Hides the eat button and turns on the bite masks that Update spawns on taps.
		GameObject.Find("eat").SetActive(false);
		startEating =true;
		sceneno =1;
	}
	public void screenshot()
	{
		if(!isCaptureStarted){
			isCaptureStarted = true;
			Debug.Log ("inside pic");
			picCount++;

			// Names run ScreenShot1.png, ScreenShot2.png and so on, so each capture gets its own
			// file.
			imageStr = "ScreenShot" + picCount + ".png";
			Application.CaptureScreenshot (imageStr);
			if (!File.Exists (imageStr)) {
				Handheld.SetActivityIndicatorStyle (AndroidActivityIndicatorStyle.InversedSmall);
				Handheld.StartActivityIndicator ();
			}
		}
	}
	public void OvenSwitch()
	{
		// On the first press it starts every stove effect at once: finish button timer, stove
		// sound, fire fade-in, flame particles and the pattyBtn rotate effect. It also disables
		// onBtn so the switch cannot be pressed again.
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
	/// Adds inc to value every 0.6 s while value is at most 19.1. Alpha alternates between 0.9 and
	/// 0.8 in bands below 3, 6, 9 and 12, and the range from 12 to 12.1 changes nothing. With steps
	/// of 0.7 from 1.4, the cooked sprite appears at about 12.6 after 16 steps. Later calls always
	/// use pattieCook and 0.7, whatever was passed first.
	/// </summary>
	IEnumerator doughSteam(GameObject obj,float inc)
	{
		if (value <=19.1f) {
						value += inc;
				Debug.Log ("value" + value);
				if (value >12.1f) {
					GameObject.Find ("pattieCook").GetComponent<tk2dSprite>().SetSprite("cooked ("+selectedItem+")");
					obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
				} else if (value < 3f) {
					obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.9f);
				} else if (value < 6f) {
						obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.8f);
				} else if (value < 9f) {
						obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.9f);
				} else if (value < 12f) {
						obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0.8f);
				}
				yield return new WaitForSeconds (0.6f);
				StartCoroutine (doughSteam (GameObject.Find("pattieCook"),0.7f));
		}
	}
	/// <summary>
	/// Twelve seconds after the oven is switched on, pattyBtn slides into view.
	/// </summary>
	IEnumerator placeFinishBtn()
	{
		yield return new WaitForSeconds (12f);
		//placing finish btn

		iTween.MoveTo(GameObject.Find("pattyBtn"),iTween.Hash("x",-2.013757,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.6));	
	}
	void emitSpark()
	{
		// Range with int bounds excludes the upper bound, so this yields 0, 1 or 2.
		int sparkleRand = UnityEngine.Random.Range(0,3);
	}
	/// <summary>
	/// Calls emitSpark every two seconds until stopped.
	/// </summary>
	IEnumerator particleSys()
	{
		emitSpark ();
		yield return new WaitForSeconds (2f);
		StartCoroutine (particleSys ());
	}
	/// <summary>
	/// Stops the knob's tweens and disables it, then turns it to -90 degrees over one second before
	/// startStove runs.
	/// </summary>
	public void pressOff()
	{
		GameObject.Find ("stovesound").GetComponent<AudioSource> ().Play ();
		iTween.Stop (GameObject.Find ("stoveBtn"));
		GameObject.Find ("stovesound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("stoveBtn").GetComponent<tk2dButton> ().enabled =false;
		iTween.RotateTo(GameObject.Find("stoveBtn"),iTween.Hash("z",-90,
			"easeType",iTween.EaseType.linear,"time",1,"onComplete","startStove","oncompletetarget",transform.gameObject));

	}
	void startStove()
	{
		GameObject.Find("Flame").GetComponent<ParticleSystem>().Play();
		GameObject.Find ("flame2").GetComponent<MeshRenderer> ().enabled = true;
		StartCoroutine (panComing ());
	}

	/// <summary>
	/// toolCounter counts calls. The first call waits 3 s and slides the pan in, and that slide's
	/// onComplete calls panComing again. The second call waits 2 s and starts the jug animation.
	/// Any later call does nothing.
	/// </summary>
	IEnumerator panComing()
	{
		toolCounter++;
		if (toolCounter == 1) {
			yield return new WaitForSeconds (3f);
			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("x",0.4388199f,"time",2f,"islocal",true,
				"easeType",iTween.EaseType.linear,"onComplete","panComing","oncompletetarget",transform.gameObject));
		}else if(toolCounter == 2){
			yield return new WaitForSeconds (2f);
			GameObject.Find("water_pouring").GetComponent<AudioSource>().Play();
			GameObject.Find ("WaterJug").GetComponent<MeshRenderer>().enabled =true;
			GameObject.Find ("WaterJug").GetComponent<tk2dSpriteAnimator> ().Play ();
			GameObject.Find ("WaterJug").GetComponent<tk2dSpriteAnimator> ().AnimationCompleted = onAnimationCompleted;
		}
	}

	/// <summary>
	/// Runs when the jug animation ends: it swaps the jug for the water and raises pattyBtn.
	/// </summary>
	void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
	{
		GameObject.Find("water_pouring").GetComponent<AudioSource>().Stop();
		GameObject.Find("water").GetComponent<MeshRenderer>().enabled =true;

		GameObject.Find ("WaterJug").GetComponent<MeshRenderer> ().enabled = false;
		iTween.MoveTo(GameObject.Find("pattyBtn"),iTween.Hash("y",2.99,"time",2f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","","oncompletetarget",transform.gameObject));	

	}
	/// <summary>
	/// Raises the fire's alpha by 0.08 each second from 0.1 until valuee exceeds 1.7, which takes
	/// about twenty steps. Recursive calls always target "fire (1)".
	/// </summary>
	IEnumerator startMixingFunc2(GameObject obj,float inc)
	{

		if (valuee <=1.7f) {
		
			valuee += inc;
		
			obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, valuee);
			yield return new WaitForSeconds (1f);
			StartCoroutine (startMixingFunc2 (GameObject.Find("fire (1)"),0.08f));

		}

	}
	/// <summary>
	/// Lowers blackPatch's alpha by 0.03 every 0.4 s from 1. After about 34 steps (roughly 13.6 s)
	/// it drops below zero and pattyBtn slides to y 2.871029.
	/// </summary>
	IEnumerator startSteam1(GameObject obj,float inc)
	{
		Debug.Log ("inside steaming");
		if (ValueSteam >= 0f) {
			ValueSteam -= inc;
			obj.GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, ValueSteam);
			Debug.Log ("inside value steaming" + ValueSteam);
			yield return new WaitForSeconds (0.4f);
			StartCoroutine (startSteam1 (GameObject.Find ("blackPatch"), 0.03f));

		} else {
			iTween.MoveTo (GameObject.Find ("pattyBtn"), iTween.Hash ("y", 2.871029, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.6));
		}
	}
	/// <summary>
	/// Shows the hand and rotates it to -19 degrees at 3 s, 7 s and 11 s, then enables the next
	/// button at 15 s.
	/// </summary>
	IEnumerator handforFlip()
	{
		yield return new WaitForSeconds (3f);
		GameObject.Find ("hand").GetComponent<MeshRenderer> ().enabled = true;
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-19,
			"easeType",iTween.EaseType.linear,"time",1,"onComplete","hideMeshFunc","oncompletetarget",transform.gameObject));
		yield return new WaitForSeconds (4f);
		GameObject.Find ("hand").GetComponent<MeshRenderer> ().enabled = true;
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-19,
			"easeType",iTween.EaseType.linear,"time",1,"onComplete","hideMeshFunc","oncompletetarget",transform.gameObject));
		yield return new WaitForSeconds (4f);
		GameObject.Find ("hand").GetComponent<MeshRenderer> ().enabled = true;
		iTween.RotateTo(GameObject.Find("hand"),iTween.Hash("z",-19,
			"easeType",iTween.EaseType.linear,"time",1,"onComplete","hideMeshFunc","oncompletetarget",transform.gameObject));
		yield return new WaitForSeconds (4f);
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled =true;
		GameObject.Find ("next").GetComponent<MeshRenderer> ().enabled = true;
	}

	void hideMeshFunc()
	{
	}

	/// <summary>
	/// colorSelectionFunc runs straight away, so the powder is tinted before its pour animation
	/// finishes. The callback is assigned after Play but within the same frame.
	/// </summary>
	void selectedFlavor(int i)
	{
		iTween.MoveTo (GameObject.Find ("pattyBtn"), iTween.Hash ("x", -4.82f,
			"islocal", true, "easeType", iTween.EaseType.linear, "time", .5f));

		GameObject.Find ("FlourPour").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("Powder").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find ("Powder").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompletedd;
		colorSelectionFunc (i);
	}

	/// <summary>
	/// After the pour, the flavoured powder appears, the bowl is deactivated and the second water
	/// jug slides in.
	/// </summary>
	void onAnimationCompletedd(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
	{
		GameObject.Find ("FlourPour").GetComponent<AudioSource> ().Stop ();
		GameObject.Find("FlavorPowder").GetComponent<MeshRenderer>().enabled =true;
		GameObject.Find("PowderBowl").SetActive(false);
		iTween.MoveTo(GameObject.Find("WaterJug (1)"),iTween.Hash("x",-0.74f,"islocal",true,"easeType",iTween.EaseType.linear,"time",.8f));	
	}

	/// <summary>
	/// The 0.1 s delay lets the camera settle before mould (1) appears and the mould11 animation
	/// plays.
	/// </summary>
	IEnumerator startMouldAnimation()
	{
		yield return new WaitForSeconds(0.1f);
		GameObject.Find ("mould (1)").GetComponent<MeshRenderer> ().enabled = true;	
		GameObject.Find ("mould11").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find ("mould11").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompletedMould;
	}


	/// <summary>
	/// Swaps the animated mould for the static one and slides both mould buttons to x 4.51.
	/// </summary>
	void onAnimationCompletedMould(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
	{
		GameObject.Find ("mould (1)").GetComponent<MeshRenderer> ().enabled = false;
		GameObject.Find ("mould").GetComponent<MeshRenderer> ().enabled =true;
		GameObject.Find ("mould11").GetComponent<MeshRenderer> ().enabled =false;
		iTween.MoveTo(GameObject.Find("mouldBtn1"),iTween.Hash("x",4.51f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBack,"time",0.8));
		iTween.MoveTo(GameObject.Find("mouldBtn2"),iTween.Hash("x",4.51f,
			"islocal",true,"easeType",iTween.EaseType.easeInOutBack,"time",0.8));
	}

	/// <summary>
	/// Stores the index and the colour of the object named "color" + i in GameManager so later
	/// steps can read them. For example, i = 3 reads "color3".
	/// </summary>
	void colorSelectionFunc(int i)
	{
		GameManager.Instance.ItemSelected = i;
		GameManager.Instance.colorSelected = GameObject.Find ("color" + i).GetComponent<tk2dSprite> ().color;
		GameObject.Find ("FlavorPowder").GetComponent<tk2dSprite> ().color = GameManager.Instance.colorSelected;
		// FlavorPowder keeps the chosen RGB but gets alpha 0, so it stays transparent even after
		// its renderer is enabled.
		GameObject.Find ("FlavorPowder").GetComponent<tk2dSprite> ().color = new Color (GameObject.Find ("FlavorPowder").GetComponent<tk2dSprite> ().color.r, 
			GameObject.Find ("FlavorPowder").GetComponent<tk2dSprite> ().color.g,GameObject.Find ("FlavorPowder").GetComponent<tk2dSprite> ().color.b, 0f);
		GameObject.Find ("Powder").GetComponent<tk2dSprite> ().color = GameManager.Instance.colorSelected;
		GameObject.Find("mould11").GetComponent<tk2dSprite>().color = GameManager.Instance.colorSelected;
		GameObject.Find("mould").GetComponent<tk2dSprite>().color = GameManager.Instance.colorSelected;
		GameObject.Find("mould (3)").GetComponent<tk2dSprite>().color = GameManager.Instance.colorSelected;
	
	}
	/// <summary>
	/// Mould 1 shows mould (3) and mould (2) and hides the jug and plain mould; any other value
	/// shows the reverse set.
	/// </summary>
	void mouldBtn(int i)
	{
		GameManager.Instance.selectedMould = i;
		if (i == 1) {
			GameObject.Find ("mould (3)").GetComponent<MeshRenderer> ().enabled = true;	
			GameObject.Find ("mould (2)").GetComponent<MeshRenderer> ().enabled = true;	
			GameObject.Find ("WaterJug (2)").GetComponent<MeshRenderer> ().enabled = false;	
			GameObject.Find ("mould").GetComponent<MeshRenderer> ().enabled = false;	
		} else {
			GameObject.Find ("mould (3)").GetComponent<MeshRenderer> ().enabled = false;	
			GameObject.Find ("mould (2)").GetComponent<MeshRenderer> ().enabled = false;	
			GameObject.Find ("WaterJug (2)").GetComponent<MeshRenderer> ().enabled = true;	
			GameObject.Find ("mould").GetComponent<MeshRenderer> ().enabled = true;	
		}
	}
}
