/*
 * Runs a food-building scene. Start hides the lock icon on any extra item already unlocked, shows
 * the chosen flavour and hides every candy shape. btnSelection opens one dialogue panel and sets a
 * sprite-name prefix in dialgueCategory. onItemsPress then combines that prefix with the item
 * number to pick sprites, and for candy it starts a pan animation chain that stamps four shapes.
 * Items 4 to 6 show an ad while their Preferences flag is 1 and are accepted only once unlockItem
 * has set the flag to 2. Tween callbacks, coroutines and shared counters (value, countTemp,
 * countBaking) set the order of the later cooking, baking, freezing and eating steps.
 */
using UnityEngine;
using System.Collections;

public class burgerMaking : MonoBehaviour
{
	/// <summary>
	/// Sprite-name prefix used by changeShapes, and compared with "heart" in placeonTable.
	/// </summary>
	private string sauceTypes = "circle";
	AudioSource thisAudio;
	/// <summary>
	/// Dialogue panels, where button number i maps to dialgues[i - 1].
	/// </summary>
	public GameObject[] dialgues;
	/// <summary>
	/// Prefix set by btnSelection. onItemsPress branches on its exact string value, so a new
	/// category has to match in both places.
	/// </summary>
	string dialgueCategory;
	string imageStr;
	/// <summary>
	/// selectedItem is 1-based. nextBtn indexes shapes[selectedItem - 1], so it must stay within
	/// 1..shapes.Length.
	/// </summary>
	int selectedItem = 1, tempSauce = 1, tempShape = 1;
	/// <summary>
	/// Alpha accumulator for changeOpacity, starting at 0.5.
	/// </summary>
	float inc = 0.5f;
	/// <summary>
	/// Set to 1 by eatBtn. Update handles taps on the food only when this is 1.
	/// </summary>
	int sceneno;
	bool isDialogueDisable;
	bool pizzaBakingStarted, isPizzaDone, isCheese;
	bool startEating; 
	bool isCaptureStarted;
	bool isOvenSwitchEnable, isPattiePlaced;
	bool isFirstTime = false;
	float burgerHeight = 0.5f;
	bool isDoneWithItems;
	bool isSelectedSauce;
	/// <summary>
	/// picCount is raised before each capture, so the first file is ScreenShot1.png. Update polls
	/// for the file with the current number.
	/// </summary>
	int picCount = 0,nextCount =0;
	/// <summary>
	/// Last stacked object. closeBurger uses its y position to place the top bun.
	/// </summary>
	GameObject getPosobj;
	/// <summary>
	/// Suffix for names of created stack items, so they come out as item1, item2 and so on.
	/// </summary>
	int count = 1;
	/// <summary>
	/// Shared by doughSteam and startMixing and never reset, so whichever runs later starts from
	/// the total the other left.
	/// </summary>
	float value;
	bool isDone;
	string CandyName, CandySelection;
	/// <summary>
	/// Bake cycles completed. takeBack raises it, and placeonTable and reversePanEfect read it to
	/// decide the next move.
	/// </summary>
	int countBaking;
	/// <summary>
	/// Pan stops made so far. scaleUpnDown raises it and resetPosition uses it to pick the next
	/// stop.
	/// </summary>
	int countTemp;
	public GameObject[] shapes;
	/// <summary>
	/// Item number from the last onItemsPress, read later by unlockItem.
	/// </summary>
	int unlockItemNo;


	// Use this for initialization
	void Start () {
		// A flag value of 2 means unlocked. Objects Unlock4, Unlock5 and Unlock6 pair with flags
		// 1, 2 and 3, and child 0 of each is the lock overlay.
		if(Preferences.Instance.UnlockFlavour1==2){
			GameObject.Find("Unlock"+4).gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
		}
		if(Preferences.Instance.UnlockFlavour2==2){
			GameObject.Find("Unlock"+5).gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
		}
		if(Preferences.Instance.UnlockFlavour3==2){
			GameObject.Find("Unlock"+6).gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
		}

		Debug.Log("selected flavour scene4"+GameManager.Instance.selectedFlavour);
		thisAudio = GetComponent<AudioSource>();
		// Flavour sprite name is the selected flavour followed by "_03".
		GameObject.Find("Flavour").GetComponent<tk2dSprite>().SetSprite(GameManager.Instance.selectedFlavour+"_03");
		emitSpark();
		getPosobj = GameObject.Find("bunbottom (1)");

		// All shapes stay hidden until onItemsPress activates the chosen one.
		for(int i=0;i<shapes.Length;i++){
			shapes[i].SetActive(false);
		}
	}

	void Update(){
		// The capture is written after the call returns. Polling each frame for the numbered file
		// in persistentDataPath is what stops the activity indicator that screenshot started.
		if (isCaptureStarted && System.IO.File.Exists(Application.persistentDataPath + "/ScreenShot" + picCount + ".png")) {
			Handheld.StopActivityIndicator();
			isCaptureStarted = false;
		}
		
		// The outer test accepts a touch start or a mouse press, but the inner test also needs
		// GetMouseButtonDown. So a hit is acted on only in frames where the mouse button went
		// down.
		if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0)) {
			// The ray is cast from Input.mousePosition, not from the touch position.
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit = new RaycastHit ();
				if (Physics.Raycast (ray, out hit)) {
					// Only colliders whose name contains "rect" count as the food.
					if (Input.GetMouseButtonDown (0) && hit.transform.name.Contains("rect")) {
						Debug.Log ("insid ret burger");
						if (sceneno == 1) {
							if(startEating){
							// The sound is restarted only when idle, so fast taps do not restart
							// it mid-clip.
							if (!GameObject.Find ("eatSOund").GetComponent<AudioSource>().isPlaying) {
								GameObject.Find ("eatSOund").GetComponent<AudioSource>().Play ();
							}
							// Leaves a copy of the scene's "mask" object at the tapped point, 2.45
							// units in front of the camera. Each tap adds one more copy.
							Instantiate (GameObject.Find ("mask"), Camera.main.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 2.45f)), Quaternion.identity);
						}}
					}
				}
		}
	}

	public void backBtn(){
		// Arrcount is cleared before loading scene index 4.
		GameManager.Instance.Arrcount=0;
		thisAudio.Play ();
		Application.LoadLevel(4);
	}



	public void backBtnPressed(){
		Application.LoadLevel(5);
	}

	public void nextBtn(){
		// Deactivating Pan means GameObject.Find("Pan") returns null afterwards. PanMovement and
		// resetPosition look it up, so this should come after the pan chain has finished.
		GameObject.Find("Pan").SetActive(false);
		GameObject.Find("mould").transform.localPosition = new Vector3(6.56f,0.23f,-18.05469f);
		// Moves the shape that onItemsPress activated into view. This needs selectedItem - 1 to be
		// a valid index.
		shapes[selectedItem-1].transform.localPosition = new Vector3(7.63f,1.734689f,-18.05469f);
		// Pans the camera. When the tween completes, iTween calls Freezing on this object by name.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",19.26f,"islocal",true,"easeType",iTween.EaseType.spring,"time",1.0f,"onComplete","Freezing","oncompletetarget",this.gameObject));
	}

	public void nextBtnFinal()
	{
		Application.LoadLevel(6);

	}


	

	/// <summary>
	/// The next and prev buttons are disabled and lowered while a panel is open. They come back in
	/// onItemsPress or crossBtn.
	/// </summary>
	public void btnSelection(int i){
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("prev").GetComponent<tk2dButton>().enabled = false;
		thisAudio.Play ();
		isDialogueDisable = false;

		iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("y",-5.98f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1f));
		
		iTween.MoveTo(GameObject.Find ("prev"),iTween.Hash("y",-5.98f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1f));

		// Only the panel matching i drops into view. Every other panel is tweened up out of sight,
		// so a second call swaps panels.
		for (int j = 0; j < dialgues.Length; j++) {
			if(i==j+1){
				Debug.Log("inside if dialgues");
				dialgues[j].SetActive(true);
				iTween.Resume(dialgues[j]);
				// Resume undoes the Pause that endDialogue applied to this panel before it tweens
				// back down.
				iTween.MoveTo(dialgues[j],iTween.Hash("y",-1.29f,"islocal",true,"easeType",iTween.EaseType.spring,"time",0.4f, "onComplete", string.Empty,"oncompletetarget",this.gameObject));
			}
			else{
				iTween.MoveTo(dialgues[j],iTween.Hash("y",	39.49f,"islocal",true,"easeType",iTween.EaseType.spring,"time",0.4f));
				Debug.Log("inside else dialgues");
			}

		}
		
		// Numbers 1 and 2 both select the candy prefix. Any number outside 1..6 leaves the
		// previous category in place.
		if (i == 1) {
			dialgueCategory = "candy (";
		} else if (i == 2) {
			dialgueCategory = "candy (";

		} else if (i == 3) {
			dialgueCategory = "cream (";
		} else if (i == 4) {
			dialgueCategory = "fruit (";
		}
		else if (i == 5) {
			dialgueCategory = "face (";
		}
		else if (i == 6) {
			dialgueCategory = "_032";
		}
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("prev").GetComponent<tk2dButton>().enabled = false;
		// showItems has an empty body, so selection stops here.
		showItems();
	}


	public void showItems(){
	}

	public void onItemsPress(int k){
		// Kept so unlockItem knows which item to unlock after the ad.
		unlockItemNo = k;

		// A locked item (flag 1) only triggers an ad. It fails the test below, so no sprite or
		// state changes happen for it.
		if (k == 4 && Preferences.Instance.UnlockFlavour1==1) {
			adsManager.Instance.showAppLovin();
		}
		if (k == 5 && Preferences.Instance.UnlockFlavour2==1) {
			adsManager.Instance.showAppLovin();
		}if (k == 6 && Preferences.Instance.UnlockFlavour3==1) {
			adsManager.Instance.showAppLovin();
		}

		// Items 1 to 3 are always accepted. Items 4 to 6 are accepted only once their flag is 2.
		if(k==1 || k==2 || k==3 || (k==4 && Preferences.Instance.UnlockFlavour1==2) || (k==5 && Preferences.Instance.UnlockFlavour2==2) || (k==6 && Preferences.Instance.UnlockFlavour3==2) ){


			emitSpark();
			GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
			GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
			endDialogue();
			iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("y",-4.08f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1f));
			
			iTween.MoveTo(GameObject.Find ("prev"),iTween.Hash("y",-4.08f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1f));
			thisAudio.Play ();
			selectedItem = k;
			isDialogueDisable = true;
			if (dialgueCategory == "syrup") {
				GameObject.Find("syrup").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find ("syrup").GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + selectedItem);
			}
			
			
			if (dialgueCategory == "candy (") {
				Debug.Log("number "+selectedItem);
				
				GameObject.Find("mould").GetComponent<MeshRenderer>().enabled = true;
				// The sprite name is prefix plus number plus ")". For example, category "candy ("
				// with item 3 gives "candy (3)".
				GameObject.Find ("mould").GetComponent<tk2dSprite> ().SetSprite (dialgueCategory + selectedItem + ")");
				// Item n maps to candyn and candyShapen. A number outside 1..6 keeps the previous
				// names.
				if(selectedItem==1){
					CandyName ="candy1";
					CandySelection = "candyShape1";
					
				}
				else if(selectedItem==2){
					CandyName ="candy2";
					CandySelection = "candyShape2";
					
				}
				else if(selectedItem==3){
					CandyName ="candy3";
					CandySelection = "candyShape3";
					
					
				}
				else if(selectedItem==4){
					CandyName ="candy4";
					CandySelection = "candyShape4";

				}
				else if(selectedItem==5){
					CandyName ="candy5";
					CandySelection = "candyShape5";		
					
				}
				else if(selectedItem==6){
					CandyName ="candy6";
					CandySelection = "candyShape6";
					
				}
				// Stored on GameManager so later scenes can read the candy choice.
				GameManager.Instance.CandySelected = CandyName;
				GameManager.Instance.candyShapeSelected=selectedItem;
				// Exactly one shape, shapes[selectedItem - 1], is left active.
				for(int i=0;i<shapes.Length;i++){
					if(i==selectedItem-1){
						shapes[i].SetActive(true);
					}
					else{
						shapes[i].SetActive(false);
					}
				}


				// The object named by CandySelection must be active for Find to see it, and it
				// must have children 0 to 3. Each child gets a sprite such as "candy2 (" + flavour
				// + ")".
				for(int j=0;j<=3;j++){
					GameObject.Find(CandySelection).gameObject.transform.GetChild(j).GetComponent<tk2dSprite>().SetSprite(CandyName+" (" + GameManager.Instance.selectedFlavour + ")");
				}

				// Starts the stamping chain PanMovement, then scaleUpnDown, then resetPosition.
				// countTemp is not reset here, so the stop count carries over from any earlier
				// run.
				StartCoroutine(PanMovement(new Vector3(3.09f,3.65f,0.0f),1));

				// Find returns null for an inactive object, which this check allows for.
				if (GameObject.Find("pattyBtn") != null) {
				GameObject.Find("pattyBtn").SetActive(false);				
				}
			}

			
			if (dialgueCategory == "cream (") {
				GameObject.Find("cream").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("cream").GetComponent<tk2dSprite>().SetSprite(dialgueCategory + selectedItem + ")");
			}
			
			
			if (dialgueCategory == "fruit (") {
				GameObject.Find("fruits").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("fruits").GetComponent<tk2dSprite>().SetSprite(dialgueCategory + selectedItem + ")");
			}
			
			
			if(dialgueCategory == "face (") {
				GameObject.Find("face").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find("face").GetComponent<tk2dSprite>().SetSprite(dialgueCategory + selectedItem + ")");
				// isDone stays true, so every later accepted press also re-enables next at the
				// check below.
				isDone = true;
				GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("next").GetComponent<MeshRenderer>().enabled = true;
			}
			
			if(dialgueCategory == "_03"){
				// count++ gives each new stack object a unique name. It is parented under
				// bunbottom and raised by burgerHeight.
				GameObject GO = new GameObject("item" + count++);
				GO.transform.parent = GameObject.Find("bunbottom").transform;
				GO.AddComponent<tk2dSprite>();
				GO.GetComponent<tk2dSprite>().Collection = GameObject.Find("bunbottom").GetComponent<tk2dSprite>().Collection;
				GO.GetComponent<tk2dSprite>().SetSprite("s" + selectedItem + dialgueCategory);
				
				GO.transform.localPosition = new Vector3(0.0f , GO.transform.position.y + burgerHeight, 10.0f);
				GO.GetComponent<tk2dSprite>().SortingOrder = 9;
				// Remembered so closeBurger can place the top bun above the newest item.
				getPosobj = GO;
				GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("next").GetComponent<MeshRenderer>().enabled = true;
				
			}
			if(dialgueCategory == "_02")
			{
				GameObject.Find ("sideOrders").GetComponent<tk2dSprite> ().SetSprite (selectedItem + dialgueCategory );
				GameObject.Find("sideOrders").GetComponent<MeshRenderer>().enabled = true;
				GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("next").GetComponent<MeshRenderer>().enabled = true;
				// Pop effect: the side order starts at scale 1.5 and shrinks to 1 over one second.
				GameObject.Find ("sideOrders").transform.localScale = new Vector3(1.5f,1.5f,1.5f);
				iTween.ScaleTo(GameObject.Find ("sideOrders"),iTween.Hash ("x",1.0f,"y",1.0f,"z",1.0f,"easeType",iTween.EaseType.linear,"time",1.0f));
				
			}
			
			
			if(isDone){
				GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
				GameObject.Find ("next").GetComponent<MeshRenderer>().enabled = true;
			}
			
			endDialogue();
		}

		}
	/// <summary>
	/// Children 1 to 6 of sauceDialgue get names such as "circlesauce (3)". Child 0 is skipped.
	/// </summary>
	void changeShapes(){
		for (int j=1; j<=6; j++) {
			GameObject.Find("sauceDialgue").transform.GetChild(j).gameObject.GetComponent<tk2dSprite>().SetSprite(sauceTypes + "sauce (" + j + ")");
		}
	
	}
	/// <summary>
	/// Closes the open panel without choosing anything and restores the nav buttons.
	/// </summary>
	public void crossBtn(){
		thisAudio.Play();
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("prev").GetComponent<tk2dButton>().enabled = true;
		endDialogue();

		iTween.MoveTo(GameObject.Find ("next"),iTween.Hash("y",-4.17f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1f));
		
		iTween.MoveTo(GameObject.Find ("prev"),iTween.Hash("y",-4.17f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.1f));
			
			
		isDialogueDisable = true;
		// Stops every coroutine on this component, including a running pan chain, doughSteam or
		// changeOpacity.
		StopAllCoroutines();
		// If a patty has been placed, the oven switch is made usable again.
		if(isPattiePlaced){
			GameObject.Find ("onBtn").GetComponent<scaleFast>().enabled = true;
			GameObject.Find ("onBtn").GetComponent<tk2dButton>().enabled = true;
		}
		
	}
		void endDialogue(){
		
		for(int i=0;i<dialgues.Length;i++)
		{
			// Pause first stops any tween still running on the panel, so it does not fight the
			// exit tween. The completion callback showDialgue has an empty body.
			iTween.Pause(dialgues[i]);
			iTween.MoveTo(dialgues[i],iTween.Hash("y",49.49f,"islocal",true,"easeType",iTween.EaseType.linear,"time",0.4f, "onComplete", "showDialgue", "oncompletetarget",this.gameObject));
		}
	}

	void showDialgue(){
	}
	
	
	/// <summary>
	/// Children are pulsed one at a time, skipping child 0. Each grows by 0.1 then returns, taking
	/// 0.4 s per child.
	/// </summary>
	IEnumerator scaleUpEffect(){
		
		for(int i=0;i<dialgues.Length;i++)
		{
			if(dialgues[i] != null)
			{
				for(int j=0;j<dialgues[i].transform.childCount;j++)
				{
					
					float x = dialgues[i].transform.GetChild(j).gameObject.transform.localScale.x;
					
					float y = dialgues[i].transform.GetChild(j).gameObject.transform.localScale.y;
					if(j!=0)
					{
						iTween.ScaleTo(dialgues[i].transform.GetChild(j).gameObject,iTween.Hash ("x",x+0.1f,"y",y+0.1f,"easeType",iTween.EaseType.easeInBounce,"time",0.1f));
						yield return new WaitForSeconds(0.2f);
						iTween.ScaleTo(dialgues[i].transform.GetChild(j).gameObject,iTween.Hash ("x",x,"y",y,"easeType",iTween.EaseType.easeInBounce,"time",0.1f));
						yield return new WaitForSeconds(0.2f);
					}
					
					
				}
			}
				
		}
	}
	
	/// <summary>
	/// Waits one second, then gives Cupcake a box collider with a fixed center and size.
	/// </summary>
	IEnumerator addcol()
	{
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("Cupcake").AddComponent<BoxCollider>();
		GameObject.Find("Cupcake").GetComponent<BoxCollider>().center = new Vector3(0.23f, 1.17f, 10f);
		
		GameObject.Find("Cupcake").GetComponent<BoxCollider>().size = new Vector3(5.77f, 4f, 0f);
		
	}
	
	
	/// <summary>
	/// Starts the bake loop: the pan moves down, then reversePanEfect runs on completion. prev
	/// stays disabled until placeonTable re-enables it on the second cycle.
	/// </summary>
	void bakingScene(){
		GameObject.Find("prev").GetComponent<tk2dButton>().enabled = false;
		iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1.0f,"onComplete","reversePanEfect","oncompletetarget",this.gameObject));
	}
 /// <summary>
 /// Before baking starts, it parents the pizza to the pan and lowers both. After baking starts, it
 /// detaches the pizza, changes its look and lowers the pan with takeBack as the next step.
 /// </summary>
 void reversePanEfect(){

		if(!pizzaBakingStarted)
		{
			if(countBaking <=1)
			{
				
				GameObject.Find("Pizza").transform.parent= GameObject.Find("pan").transform;
			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",- 9.845722f,"time",0.5f,"easeType","linear","onComplete",string.Empty,"oncompletetarget",this.gameObject));
		}
	}
		else{
				
			GameObject.Find("Pizza").transform.parent = null;
			StartCoroutine(changePizzaShape());

			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",- 9.845722f,"time",0.5f,"easeType","linear","onComplete","takeBack","oncompletetarget",this.gameObject));
		}

		// Started on every call, but placeonTable does nothing once pizzaBakingStarted is true.
		StartCoroutine(placeonTable());
	}

	/// <summary>
	/// Waits 2 s, then marks baking started. On cycle 0 it sends the pan back to reversePanEfect.
	/// On cycle 1 it also stops the stove sound, re-enables prev and finishes at a different
	/// height.
	/// </summary>
	IEnumerator placeonTable(){

		if(!pizzaBakingStarted)
		{
			Debug.Log("count baking"+countBaking);
		yield return new WaitForSeconds(2.0f);
			GameObject.Find("stovesound").GetComponent<AudioSource>().Play();
			pizzaBakingStarted = true;	
			if(countBaking == 1)
			{
				GameObject.Find("stovesound").GetComponent<AudioSource>().Stop();
				GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
				iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y", - 3.19f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1.0f,"onComplete","reversePanEfect","oncompletetarget", this.transform.gameObject));
				if(sauceTypes == "heart")
				{
					yield return new WaitForSeconds(1.0f);
					GameObject.Find("Pizza").transform.position = new Vector3(GameObject.Find("Pizza").transform.position.x,-2.32f,30.0f);
				}
			}
			else{
				iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1.0f,"onComplete","reversePanEfect","oncompletetarget",this.transform.gameObject));
			}

		}
	}

	/// <summary>
	/// Trace: countBaking 0 waits 5 s, clears the flag and restarts the loop, then becomes 1. In
	/// the next round placeonTable takes its cycle-1 path, and this method then does nothing
	/// because 1 is not below 1.
	/// </summary>
	IEnumerator takeBack(){
		if(countBaking < 1)
		{
			yield return new WaitForSeconds(5.0f);
			pizzaBakingStarted = false;
			iTween.MoveTo(GameObject.Find("pan"),iTween.Hash("y",-1.43f,"islocal",true,"easeType",iTween.EaseType.linear,"time",1.0f,"onComplete","reversePanEfect","oncompletetarget",this.transform.gameObject));
			countBaking++;
		}
	}

	/// <summary>
	/// Waits 0.5 s. If isCheese is set, it swaps every "cheese"-tagged sprite to the melted one and
	/// grows it back from zero. Either way it starts changeOpacity.
	/// </summary>
	IEnumerator changePizzaShape(){
		yield return new WaitForSeconds(0.5f);

		if(isCheese){
			isCheese = false;
			yield return new WaitForSeconds(0.7f);
			GameObject[] go1 = GameObject.FindGameObjectsWithTag("cheese");
			
			foreach(GameObject go12 in go1){
				go12.transform.localScale = new Vector3(0.0f, 0.0f, 0.0f);
				go12.GetComponent<tk2dSprite>().Collection = GameObject.Find("PizzaCheese").GetComponent<tk2dSprite>().Collection;

			
			go12.GetComponent<tk2dSprite>().SetSprite("meltedcheese_03");

			iTween.ScaleTo(go12,iTween.Hash("x",1.0f,"y",1.0f,"z",1.0f,"easeType",iTween.EaseType.linear,"time",2.0f));
			go12.GetComponent<tk2dSprite>().SortingOrder = 15;
}
		}
	StartCoroutine(changeOpacity(0.01f));

	}

	/// <summary>
	/// Adds to inc every 0.4 s and restarts itself with no end test, so it runs until coroutines
	/// are stopped. Starting from 0.5, alpha goes 0.51, 0.61, 0.71 and so on.
	/// </summary>
	IEnumerator changeOpacity(float value){
		inc += value;
		yield return new WaitForSeconds(0.4f);

		GameObject.Find("Mainbg").GetComponent<tk2dSprite>().Collection = GameObject.Find("bakePizza").GetComponent<tk2dSprite>().Collection;
		GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().Collection = GameObject.Find("bakePizza").GetComponent<tk2dSprite>().Collection;

		// With tempShape 1 the sprite name is "shape11".
		GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().SetSprite("shape" + tempShape + "1");
		GameObject.Find("Mainbg").GetComponent<tk2dSprite>().SetSprite("bg");
			GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().color =new Color(1.0f,1.0f,1.0f,inc);
			StartCoroutine(changeOpacity(0.1f));
		
	}

	public void replayBtnPressed(){
		adsManager.Instance.showAppLovin();
		// Arrcount is set to 8 before returning to scene index 0.
		GameManager.Instance.Arrcount =8;
		Application.LoadLevel(0);
	}

	public void eatBtn(){
		GameObject.Find("eat").GetComponent<MeshRenderer>().enabled = false;
		startEating = true;
		// Both flags are needed by Update before taps have any effect.
		sceneno = 1;
	}

	public void screenshot(){

		// Only one capture runs at a time. Update clears the flag once the file appears.
		if (!isCaptureStarted) {

			isCaptureStarted = true;
			Debug.Log("inside pic");
			picCount++;

			string fileName = "ScreenShot"+picCount+".png";

			Application.CaptureScreenshot(fileName);

			// The file does not exist yet at this point, so the activity indicator starts and
			// Update stops it later.
			if(!System.IO.File.Exists(fileName))
			{
					Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
					Handheld.StartActivityIndicator();
			}
		}
	}


	public void OvenSwitch(){
		// One-shot: the switch cannot restart cooking once pressed.
		if (!isOvenSwitchEnable) {
			isOvenSwitchEnable = true;
			StartCoroutine(doughSteam(GameObject.Find("pattieCook"),0.7f));
			iTween.Stop(GameObject.Find ("onBtn"));
			GameObject.Find ("onBtn").GetComponent<tk2dButton>().enabled = false;
			GameObject.Find("Flame").GetComponent<ParticleSystem>().Play();
			if (GameObject.Find ("pattyBtn") != null) {
			GameObject.Find ("pattyBtn").GetComponent<tk2dButton>().enabled = false;
			// The patty button is disabled and shrunk to nothing over 2 s.
			iTween.ScaleTo(GameObject.Find ("pattyBtn"),iTween.Hash ("x",0.0f, "y", 0.0f , "z", 0.0f,
			                                                           "easeType", iTween.EaseType.linear, "time", 2.0f));
			}
		}
	
	}

	/// <summary>
	/// Raises value by inc every 0.6 s. From 0 with 0.7 the sprite's alpha flickers between 0.9 and
	/// 0.5 in bands of 3. At step 18, value 12.6 passes 12.1, so the cooked sprite appears fully
	/// opaque. After value reaches 19.6, the next call enables offbtn, about 17 s in all.
	/// </summary>
	IEnumerator doughSteam(GameObject obj,float inc){
		
		if(value <=19.1f)
		{
			value += inc;
		 Debug.Log("value"+value);
			obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,value);

			if(value >12.1f)
			{
				GameObject.Find("pattieCook").GetComponent<tk2dSprite>().SetSprite("cooked ("+selectedItem+")");
				obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,1f);
			}
			else if(value <3.0f) { obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.9f); }
			else  if(value <6.0f) { obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f); }
			else if(value <9.0f) { obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.9f); }
			else if(value <12.0f) { obj.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,0.5f); }

			yield return new WaitForSeconds(0.6f);
			StartCoroutine(doughSteam(GameObject.Find("pattieCook"),0.7f));
		}
		else{
			GameObject.Find ("offbtn").GetComponent<scaleFast>().enabled = true;
			GameObject.Find ("offbtn").GetComponent<tk2dButton>().enabled = true;
		}
	}

	IEnumerator openfolder(){
		yield return new WaitForSeconds(2.0f);
		Application.OpenURL(Application.persistentDataPath);
	}

	void checkBurgerHeight(){
		if (burgerHeight > 3.2) {
			isDoneWithItems = true;
			closeBurger ();
		}
	}

	void emitSpark(){
		// The integer Range excludes its upper bound, so one of Sparks' children 0, 1 or 2 plays.
		int l = Random.Range (0, 3);
		GameObject.Find("Sparks").gameObject.transform.GetChild(l).GetComponent<ParticleSystem>().Play();
	}

	/// <summary>
	/// Restarts itself every 2 s with no end test.
	/// </summary>
	IEnumerator particleSys(){
		emitSpark ();
		yield return new WaitForSeconds(2.0f);
		StartCoroutine(particleSys());
	}


	/// <summary>
	/// Ends cooking: the flame stops and next becomes usable.
	/// </summary>
	public void pressOff(){
		emitSpark ();
		GameObject.Find ("offbtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("next").GetComponent<MeshRenderer>().enabled = true;
		iTween.Stop (GameObject.Find ("offbtn"));

		GameObject.Find ("Flame").GetComponent<ParticleSystem>().Stop();
	}
	void closeBurger(){

		isDoneWithItems = true;
		// Snaps the top bun to its start height, then bounces it to 3.3 above getPosobj's world y,
		// used as a local value.
		GameObject.Find ("buntop").transform.localPosition = new Vector3 (-0.2f, 7.56f, 0.0f);
		
		iTween.MoveTo (GameObject.Find ("buntop"), iTween.Hash ("y", getPosobj.transform.position.y + 3.3f, "islocal",
		                                                              true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1.0f));
		// All three patty buttons must still be active, because Find returns null for inactive
		// objects.
		GameObject.Find ("pattyBtn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("pattyBtn (2)").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find ("pattyBtn (3)").GetComponent<tk2dButton>().enabled = false;
		
		iTween.MoveTo (GameObject.Find("btns"), iTween.Hash ("y", 11.12f, "islocal", true,
		                                                            "easeType", iTween.EaseType.easeInOutBounce, "time", 1.0f));
		
		GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
		GameObject.Find ("next").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find ("prev (1)").GetComponent<tk2dButton>().enabled = true;
		
	}

	/// <summary>
	/// Waits 1 s, moves Pan to Pos, then calls scaleUpnDown.
	/// </summary>
	IEnumerator PanMovement(Vector3 Pos,int candyNo){
		
		yield return new WaitForSeconds(1.0f);
		iTween.MoveTo (GameObject.Find("Pan"),iTween.Hash("x",Pos.x,"y",Pos.y,"islocal",true,
		                                                   "easeType",iTween.EaseType.linear,"time",1.0f,"onComplete","scaleUpnDown","oncompletetarget",transform.gameObject));
	}

	/// <summary>
	/// Each stop raises countTemp and grows "shape" + countTemp to full size. At stops 2 and 4,
	/// candyShape4 and candyShape5 are scaled to -1, which mirrors them. Flavour then shrinks to
	/// zero, and resetPosition runs.
	/// </summary>
	void scaleUpnDown(){
		countTemp++;
		if(countTemp==2 ||countTemp==4){	
			if(CandySelection == "candyShape4" || CandySelection == "candyShape5"){
				iTween.ScaleTo (GameObject.Find("shape"+countTemp),iTween.Hash("x",-1.0f,"y",-1.0f,"time",1.0f,"easeType","linear","onComplete",string.Empty,"oncompletetarget",this.gameObject));
			}
			else
				iTween.ScaleTo (GameObject.Find("shape"+countTemp),iTween.Hash("x",1.0f,"y",1.0f,"time",1.0f,"easeType","linear","onComplete",string.Empty,"oncompletetarget",this.gameObject));
		}
		else
			iTween.ScaleTo (GameObject.Find("shape"+countTemp),iTween.Hash("x",1.0f,"y",1.0f,"time",1.0f,"easeType","linear","onComplete",string.Empty,"oncompletetarget",this.gameObject));
		

		iTween.ScaleTo (GameObject.Find("Flavour"),iTween.Hash("x",0.0f,"y",0.0f,"time",1.0f,"easeType","linear","onComplete","resetPosition","oncompletetarget",this.gameObject));
	}

	/// <summary>
	/// Returns the pan and restores Flavour. countTemp 1, 2 and 3 each queue one more stop, so
	/// there are four in all counting the first from onItemsPress. At 3 the next button also slides
	/// in, and at 4 the chain ends.
	/// </summary>
	void resetPosition(){
		iTween.MoveTo(GameObject.Find("Pan"),iTween.Hash("x",8.39f,"y",3.65f,"islocal",true,"easeType",iTween.EaseType.linear,"time",0.1f,"onComplete",string.Empty,"oncompletetarget",this.gameObject));
			iTween.ScaleTo (GameObject.Find("Flavour"),iTween.Hash("x",1.0f,"y",1.0f,"time",0.1f,"easeType","linear","onComplete",string.Empty,"oncompletetarget",this.gameObject));
		if(countTemp == 1){
			StartCoroutine(PanMovement(new Vector3(0.55f,1.47f,0.0f),1));
		}else if(countTemp == 2){
			StartCoroutine(PanMovement(new Vector3(3.178177f,-0.4014816f,0.0f),1));
		}else if(countTemp == 3){
			StartCoroutine(PanMovement(new Vector3(0.7441216f,-1.830165f,0.0f),1));
			iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",2.680884f,"time",3.0f, "islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"onComplete",string.Empty,"oncompletetarget",this.gameObject));
			GameObject.Find ("next").GetComponent<tk2dButton>().enabled = true;
		}
	}

	/// <summary>
	/// After 1 s it widens Window to x 1.9, then startFreeze runs. showBtn is started alongside it.
	/// </summary>
	IEnumerator Freezing(){

		yield return new WaitForSeconds(1f);

		iTween.ScaleTo(GameObject.Find("Window"),iTween.Hash("x",1.9f,"time",2f,"easeType","linear","onComplete","startFreeze","oncompletetarget",this.transform.gameObject ));
		StartCoroutine(showBtn());
	}

	void startFreeze()
	{
		StartCoroutine(startMixing(GameObject.Find("Freeze1"),GameObject.Find("Freeze2"),0.05f));

	}

	/// <summary>
	/// Adds inc to the shared value every 0.8 s while value is at most 2.5, and sets both objects'
	/// alpha to it. From 0 with 0.05 this takes about 50 steps, roughly 40 s.
	/// </summary>
	IEnumerator startMixing(GameObject obj1,GameObject obj2,float inc)
	{
		if(value <=2.5f)
		{
			value += inc;
			
			obj1.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,value);
			obj2.GetComponent<tk2dSprite>().color = new Color(1f,1f,1f,value);			
			yield return new WaitForSeconds(0.8f);
			StartCoroutine(startMixing(GameObject.Find("Freeze1"),GameObject.Find("Freeze2"),0.05f));
		}

	}

	IEnumerator showBtn()
	{
		// Waits 15.8 s, then slides next1 in.
		yield return new WaitForSeconds(15.8f);

		iTween.MoveTo(GameObject.Find("next1"),iTween.Hash("x",8.63f,"time",1f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"onComplete",string.Empty,"oncompletetarget",this.transform.gameObject));
	}
	/// <summary>
	/// Changes a flag from 1 to 2 only for the item last pressed, and hides its lock. From then on
	/// onItemsPress accepts that item.
	/// </summary>
	public void unlockItem(){
		
		if (unlockItemNo == 4 && Preferences.Instance.UnlockFlavour1
		    ==1) {

			Preferences.Instance.UnlockFlavour1 = 2;
			GameObject.Find("Unlock"+unlockItemNo).gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
		}
		if (unlockItemNo == 5 && Preferences.Instance.UnlockFlavour2
		    ==1) {
			Preferences.Instance.UnlockFlavour2 = 2;
			GameObject.Find("Unlock"+unlockItemNo).gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;
		}
		if (unlockItemNo == 6 && Preferences.Instance.UnlockFlavour3
		    ==1) {
			Preferences.Instance.UnlockFlavour3 = 2;
						GameObject.Find("Unlock"+unlockItemNo).gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled=false;

		}
		
	}
}
