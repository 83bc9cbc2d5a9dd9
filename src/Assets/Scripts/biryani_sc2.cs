/*
 * Runs a step-by-step cooking scene in which the player drags items, in order, onto the collider
 * of the object named "rect". Each drop starts bowl scaling, sprite swaps and particle effects,
 * and then the next item is made draggable. Update watches for the overlap only while isCollide is
 * false, and count, the index into items, is raised only in updateNextTool. Start calls enableAll
 * to arm the first item. iTween onComplete callbacks and coroutines then chain the timed steps,
 * and the next button stays hidden until enableCooking finishes.
 */
using UnityEngine;
using System.Collections;

public class biryani_sc2 : MonoBehaviour {
	AudioSource thisAudio;
	/// <summary>
	/// Draggable items in play order; count indexes the one currently active.
	/// </summary>
	public GameObject[] items;
	int count;
	int TotalItemPieces = 7;
	int cuttingItemNo = 1;
	int finalItem = 10;
	/// <summary>
	/// While false, Update tests the current item against "rect" every frame; setting it true stops
	/// a single drop from being handled twice.
	/// </summary>
	bool isCollide;
	public GameObject[] ItemsToCut;
	int CuttingCount;
	int arrItem = 0;
	float cameraXvalue;
	string cuttingItemStr;
	string strName;
	
	// Use this for initialization
	void Start () {
		// Held true until enableAll opens the check at the end of Start.
		isCollide = true;
        thisAudio = GetComponent<AudioSource>();
        // Hidden here and shown only at the end of enableCooking.
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;

        GameManager.Instance.isComeFromGameplay = true;
        enableAll();
        adsManager.Instance.showAdmobIntertitial();

    }
	
	// Update is called once per frame
	void Update () {
		// Gate set true again at the next step, before any delayed work starts, so the branch
		// below runs once per item.
		if(isCollide == false){
                    if(items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("rect").GetComponent<BoxCollider>().bounds)){

				        // Stops the ping-pong scale from blinking and removes Drag and
				        // BoxCollider, so the dropped item can no longer be moved or tested.
				        disablePointer();
                        iTween.Stop(items[count]);
				        isCollide = true;
                        removeDrag(items[count]);
			
                        // First item: bowlitem0 grows to full scale over 4.2s after a 1s delay,
                        // and finishedPouring then runs; the item is set in a fixed pouring pose.
                        if (count == 0) {
                            iTween.ScaleTo(GameObject.Find("bowlitem0"), iTween.Hash("x", 1.0f, "y", 1.0f,
                            "easeType", "linear", "time", 4.2f, "delay", 1f, "onComplete", "finishedPouring",
                            "oncompletetarget", transform.gameObject));

                            items[count].transform.localPosition = new Vector3(-4.68f, 2.3f, 0.0f);
                            StartCoroutine(playanimation(items[count]));
                            
                        }
                        else if (count == 1) {
                            // no animation          
                            GameObject.Find("Pointer").GetComponent<tk2dSprite>().SortingOrder = -1;
                            // Second item: hidden at once, its bowl layer appears 0.2s later and
                            // the cooking timeline starts.
                            items[count].SetActive(false);
                            StartCoroutine(bowlMaterials(GameObject.Find("bowlitem" + count), 0.2f));
                            StartCoroutine(enableCooking());
                        }
                    }
		
			
		}
	}

    /// <summary>
    /// Shows three sprite frames 1.5s apart, then advances after 1s more, so the next item arms
    /// about 4s after the drop.
    /// </summary>
    IEnumerator playanimation(GameObject obj){

        obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("1_03");
        yield return new WaitForSeconds(1.5f);
        obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("2_03");
        yield return new WaitForSeconds(1.5f);
        obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("3_03");
        StartCoroutine(updateNextTool(1.0f));  
    }

    /// <summary>
    /// Plays the sparkle sound and burst, clears CuttingCount, reopens the collision check and
    /// moves cuttingItemNo on to the next ItemStr entry.
    /// </summary>
    void reset(){
        GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
        GameObject.Find("Burst (7)").GetComponent<ParticleSystem>().Play();
		CuttingCount = 0;
		isCollide = false;
		cuttingItemNo++;
		Debug.Log("temp value" +cuttingItemNo);
		ItemStr(cuttingItemNo);
	}

	/// <summary>
	/// Registers onAnimationCompleted so the end of the tk2d clip advances to the next item with no
	/// delay.
	/// </summary>
	void startAnimation(GameObject obj){
		obj.GetComponent<MeshRenderer>().enabled = true;
		obj.GetComponent<tk2dSpriteAnimator>().Play();
		obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;
	}

	/// <summary>
	/// Timeline: rotation starts at 0.7s; at 9.4s (0.7+1.7+7.0) bowlitem0 hides and bowlitem1 shows
	/// boiled rice; at 17.4s rotation stops, sparks play and next appears.
	/// </summary>
	IEnumerator enableCooking(){
		yield return new WaitForSeconds(0.7f);
        GameObject.Find("BOWLITEMS").GetComponent<rotateSomething>().enabled = true;

        yield return new WaitForSeconds(1.7f);
		yield return new WaitForSeconds(7.0f);
        GameObject.Find("bowlitem0").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("bowlitem1").GetComponent<SpriteRenderer> ().sprite = Resources.Load<Sprite>("boiledrice_03");
        yield return new WaitForSeconds (8.0f);
        GameObject.Find("BOWLITEMS").GetComponent<rotateSomething>().enabled = false;
		StartCoroutine(emitSpark());
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
    }
	public void enableNextTool(){
		StartCoroutine(updateNextTool(0.0f));
	}
	void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2){
		StartCoroutine(updateNextTool(0.0f));
	}
	/// <summary>
	/// After the delay, hides the current item and, unless it was the last, advances count and arms
	/// the new item.
	/// </summary>
	IEnumerator updateNextTool(float delay){
		yield return new WaitForSeconds(delay);
		items[count].SetActive(false);
		StartCoroutine(emitSpark());
		if(count < items.Length - 1){
			count ++;
			Debug.Log("count" +count);
			addDrag(items[count]);
            blinking(items[count]);
            // Indices 7 and 9 get no pointer and leave isCollide true, so Update does not test
            // them.
            if (count != 7 && count != 9)
            {
                showPointer(count);
            }
            if (count != 7 && count != 9) {
                isCollide = false;
            }

            // Reaching index 2 hides the pointer and starts enableCooking; the count 1 drop also
            // starts it.
            if (count == 2) {
                disablePointer();
                StartCoroutine(enableCooking());
            }
		}
		// Runs even when count is already the last index.
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;
	}
	
	void addDrag(GameObject obj){
		obj.AddComponent<Drag> ();
		// Centres the collider on the item, since its bounds are what Update compares with "rect".
		obj.GetComponent<BoxCollider>().center = new Vector3(0.0f, 0.0f, 0.0f);
	}

	void removeDrag(GameObject obj){
		Destroy (obj.GetComponent<Drag>());
		Destroy (obj.GetComponent<BoxCollider>());
	}

	void blinking(GameObject obj1){
		// Loops the scale between its current value and 1.1 every 0.4s until iTween.Stop is called
		// on the item.
		iTween.ScaleTo (obj1,iTween.Hash ("x",1.1f, "y",1.1f, "easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong ,"time",0.4f));
	}

     IEnumerator bowlMaterials(GameObject obj, float delay)
    {
        yield return new WaitForSeconds(delay);
        obj.GetComponent<SpriteRenderer>().enabled = true;
        // Sort order follows count, so later layers draw over earlier ones: count 1 gives 11.
        obj.GetComponent<SpriteRenderer>().sortingOrder = count + 10;
    }


    /// <summary>
    /// k is ignored; loads build index 2. nextBtn likewise loads index 4.
    /// </summary>
    public void backBtn(int k){
        thisAudio.Play();
        Application.LoadLevel(2);
    }

    public void nextBtn(int k){
        thisAudio.Play();
       Application.LoadLevel(4);
    }

    /// <summary>
    /// Turns the legacy emitter on for one second, with sort order 100 so it draws over the scene.
    /// </summary>
    public IEnumerator emitSpark(){
        GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = true;
        GameObject.Find("Fireworks").GetComponent<ParticleRenderer>().sortingOrder = 100;
        yield return new WaitForSeconds(1);
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter> ().emit = false;
    }

    /// <summary>
    /// Maps step numbers 1 to 7 to an arrItem index, a name prefix and a piece count; 8 closes the
    /// collision check, and any other value changes nothing.
    /// </summary>
    void ItemStr(int no)
    {
        if (no == 1) {
            arrItem = 0;
            cuttingItemStr = "chickencut (";
            TotalItemPieces = 14;
        }
        if (no == 2) {
            arrItem = 1;
            cuttingItemStr = "carrotcut (";
            TotalItemPieces = 7;
        }
        if (no == 3) {
            arrItem = 2;
            cuttingItemStr = "celerycut (";
            TotalItemPieces = 6;
        }
        if (no == 4) {
            arrItem = 3;
            cuttingItemStr = "cabagecut (";
            TotalItemPieces = 7;
        }
        if (no == 5) {
            arrItem = 4;
            cuttingItemStr = "coriander_";
            TotalItemPieces = 2;

        }
        if (no == 6) {
            arrItem = 5;
            cuttingItemStr = "garliccut (";
            TotalItemPieces = 4;
        }
        if (no == 7) {
            arrItem = 6;
            cuttingItemStr = "oioncut (";
            TotalItemPieces = 6;
            // Only step 7 raises finalItem, from 10 to 11.
            finalItem = 11;
        }
        if (no == 8) {
            isCollide = true;
        }
    }
    /// <summary>
    /// Disables its own button so the stove starts once, swaps the ON and Off sprites and moves the
    /// oil bottle to local x 1.71 over 2.2s after 3.4s, then calls startPouringOil.
    /// </summary>
    public void OnbuttonStove(int i)
    {
        GameObject.Find("ON btn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ON").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Off").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Smoke Bulk").GetComponent<ParticleSystem>().Play();
        iTween.MoveTo(GameObject.Find("Oilbottle"), iTween.Hash("x", 1.71f,
         "easeType", "linear", "time", 2.2f, "delay", 3.4f, "islocal", true, "onComplete", "startPouringOil",
          "oncompletetarget", transform.gameObject));
      
    }

    /// <summary>
    /// After 1s shows the bottle and plays its first child's particles while oilinpan grows over
    /// 4.2s, then finishedPouring runs.
    /// </summary>
    IEnumerator startPouringOil(){
        yield return new WaitForSeconds(1.0f);
         GameObject.Find("Oilbottle").GetComponent<SpriteRenderer>().enabled = true;
        GameObject.Find("Oilbottle").transform.GetChild(0).GetComponent<ParticleSystem>().Play();

        iTween.ScaleTo(GameObject.Find("oilinpan"), iTween.Hash("x", 1.0f, "y", 1.0f,
          "easeType", "linear", "time", 4.2f, "delay", 1f, "onComplete", "finishedPouring",
          "oncompletetarget", transform.gameObject));
    }

    /// <summary>
    /// Reached from both the oil pour and the first bowl scale; slides MakingItems to local x 6.13,
    /// then re-arms the current item through enableAll.
    /// </summary>
    void finishedPouring(){
        GameObject.Find("Oilbottle").GetComponent<SpriteRenderer>().enabled = false;
        GameObject.Find("Oilbottle").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
        iTween.MoveTo(GameObject.Find("MakingItems"), iTween.Hash("x", 6.13f,
        "easeType", "linear", "time", 1.2f, "delay", 1f, "islocal", true, "onComplete", "enableAll",
         "oncompletetarget", transform.gameObject));
    }

    /// <summary>
    /// Works from the current count, so it re-arms whatever item is active: pointer, open check,
    /// Drag and blinking.
    /// </summary>
    void enableAll(){
        iTween.MoveTo(GameObject.Find("MakingItems"), iTween.Hash("x", 6.13f,
        "easeType", "linear", "time", 1.2f, "delay", 1f, "islocal", true, "onComplete", "",
         "oncompletetarget", transform.gameObject));
        showPointer(count);
        isCollide = false;
		addDrag(items[count]);
        blinking(items[count]);
    }

    public void disablePointer(){
        GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;
    }

    /// <summary>
    /// Puts the pointer at the start point with z 10 and loops it to the end point every 1.2s until
    /// iTween.Stop is called.
    /// </summary>
    public void CallPointer(float startx, float starty, float endX, float endy)
    {
        GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = true;
        GameObject.Find("Pointer").transform.localPosition = new Vector3(startx, starty, 10.0f);
        iTween.MoveTo(GameObject.Find("Pointer"), iTween.Hash("x", endX, "y", endy,
              "easeType", "linear", "time", 1.2f, "delay", 0.4f, "loopType", iTween.LoopType.loop, "onComplete", "",
              "oncompletetarget", transform.gameObject));
    }


    void showPointer(int k) {
        Debug.Log("k value" + k);
        // Stops the previous loop first so pointer tweens do not pile up; k outside 0 to 7 stops
        // the pointer without hiding it.
        iTween.Stop(GameObject.Find("Pointer"));
        if (k == 0) {
            CallPointer(16.07539f, 0.5056255f, 12.40883f, -0.9333242f);
        }
        else if (k == 1) {
            CallPointer(16.07539f, -1.493865f, 12.40883f, -0.9333242f);
        }
        else if (k == 2) {
            CallPointer(15.5913f, -2.882985f, 12.40883f, -0.9333242f);
        }
        else if (k == 3) {
            CallPointer(9.488627f, 0.6918023f, 12.40883f, -0.9333242f);
        }
        else if (k == 4) {
            CallPointer(8.850273f, -0.6359756f, 12.40883f, -0.9333242f);
        }
        else if (k == 5) {
            CallPointer(9.616299f, -1.887151f, 12.40883f, -0.9333242f);
        }
        else if (k == 6) {
            CallPointer(8.697067f, -2.474437f, 12.40883f, -0.9333242f);
        }
        else if (k == 7) {
            CallPointer(16.07539f, 0.5056255f, 12.40883f, -0.9333242f);
        }
    }

    void sceneSwitcher(float i){

        // Pans only the camera x, with easeInCirc over 1s after 0.1s.
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", i,
              "easeType", iTween.EaseType.easeInCirc, "time", 1f, "delay", 0.1f));
    }
   
    /// <summary>
    /// Chooses a camera stop from GameManager.SelectedScene: 22 and 11 go to x 3.3 and 23 to 12.9.
    /// 13 goes to 22.42 with pointer step 7 and isSceneThree cleared, and 12 loads level 4.
    /// </summary>
    void SceneFunc()
    {
        GameObject.Find("item7").GetComponent<MeshRenderer>().enabled = true;
        GameManager.Instance.isSceneThree = true;

        if (GameManager.Instance.SelectedScene == 22)
        {
            sceneSwitcher(3.3f);
        }
        if (GameManager.Instance.SelectedScene == 23)
        {
            sceneSwitcher(12.9f);
        }
        if (GameManager.Instance.SelectedScene == 11) {
            // here we are working when trying to click the cooking icon from top menu. all other should dim out that icon
            sceneSwitcher(3.3f);
            // Scene 11 hides item7 again after it was shown above.
            GameObject.Find("item7").GetComponent<MeshRenderer>().enabled = false;
        }

        if (GameManager.Instance.SelectedScene == 12){
            Application.LoadLevel(4);
        }

        if (GameManager.Instance.SelectedScene == 13)
        {
            Debug.Log("clcked");
            showPointer(7);
            GameManager.Instance.isSceneThree = false;
            sceneSwitcher(22.42f);
        }
    }
}
