/*
 * Runs one scene's tool sequence, a corn-dropping game and a popping finale. The field count
 * indexes items: the active item gets a Drag component and a pulsing scale, and Update pins it in
 * place once its collider meets the "rect" collider, setting isCollide so the test stops until
 * another tool is armed. updateNextTool hides the current item, advances or redirects count from
 * the isDone and isLastDone flags, re-arms the new item and usually clears isCollide. This means
 * count, isCollide, value and isOnce are shared by nearly every method. Corn pieces fall one at a
 * time through a chain of iTween completion callbacks, and the bowl sprite changes at fixed drop
 * totals.
 */
using System;
using System.Collections;
using UnityEngine;

public class StoveItems : MonoBehaviour
{
    /// <summary>
    /// Played as a click sound by backBtn and nextBtn.
    /// </summary>
    private AudioSource thisAudio;
    /// <summary>
    /// Tools in the order they are used; count indexes this array, and enableTool hides index 6's
    /// renderer.
    /// </summary>
    public GameObject[] items;
    /// <summary>
    /// Index of the active tool in items; updateNextTool, enableFirstTool and Tooloutput2 all
    /// rewrite it.
    /// </summary>
    private int count;
    /// <summary>
    /// While true, Update skips the overlap test; Start clears it once the first tool is armed.
    /// </summary>
    private bool isCollide = true;
    private int cuttingLoop;
    /// <summary>
    /// cornDropCount picks the next child of "cornWithpieces" and counts drops this round;
    /// cornCount picks the next "cornDrops" marker and returns to 0 at 10, 20 and 33 drops.
    /// </summary>
    private int cornDropCount, cornCount;
    public GameObject cornWithPeaces;
    private int cuttingCount = 11;
    /// <summary>
    /// Start position of the falling piece, saved by cornMovement so cornDestroy can put it back.
    /// </summary>
    private Vector3 updatePos;
    /// <summary>
    /// Completed 33-drop rounds; the third shows "next" instead of starting another round.
    /// </summary>
    private int CornTurnNo;
    /// <summary>
    /// One parent per flavour, indexed by selectedFlavour minus 1, whose children popScaleUp grows
    /// one by one.
    /// </summary>
    public GameObject[] popArr;
    private int popCount;
    /// <summary>
    /// Only value3 starts at 1; value and value2 start at 0. value is the alpha that Tooloutput
    /// raises and Tooloutput2 lowers.
    /// </summary>
    private float value, value2, value3 = 1;
    private int sliceCount, germCount, pluckGermCount;
    /// <summary>
    /// isOnce limits Tooloutput and Tooloutput2 to one updateNextTool request per tool;
    /// updateNextTool clears it again.
    /// </summary>
    private bool isOnce, isSecond, isTowel, isDone, isLastDone, isToolDone, isLastTwelDone, isLst;
    void Awake()
    {

    }
    // Use this for initialization
    void Start()
    {
        thisAudio = GetComponent<AudioSource>();
        // count is still 0 here, so items[0] is armed with dragging and pulsing before the overlap
        // test is enabled.
        addDrag(items[count]);
        blinking(items[count]);
        isCollide = false;
        count = 0;
        Preferences.Instance.LevelUnlock = 2;

        // The ad shows only while the stored ad-removal flag is false.
        if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
        {
            adsManager.Instance.showAppLovin();
        }
    }
    IEnumerator enableTool()
    {
        yield return new WaitForSeconds(.3f);
        // After 0.3 s Item5's sprite changes and the eyeBrows child at germCount is removed; 0.4 s
        // later the overlap test is re-enabled, and once no eyeBrows children remain items[6]
        // stops rendering.
        GameObject.Find("Item5").GetComponent<tk2dSprite>().SetSprite("tweezeropen_03");
        Destroy(GameObject.Find("eyeBrows").gameObject.transform.GetChild(germCount).gameObject);
        yield return new WaitForSeconds(.4f);
        isCollide = false;
        if (GameObject.Find("eyeBrows").gameObject.transform.childCount < 1)
        {
            items[6].GetComponent<MeshRenderer>().enabled = false;
        }
    }
    // Update is called once per frame
    void Update()
    {

        // The same test runs three times, but the first hit sets isCollide, so later passes do
        // nothing. A hit pins the tool at a fixed local position and removes its Drag and
        // BoxCollider.
        for (int i = 1; i <= 3; i++)
        {

            if (!isCollide)
            {
                if (items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("rect").GetComponent<BoxCollider>().bounds))
                {
                    Debug.Log("count condition" + count);
                    isCollide = true;
                    items[count].transform.localPosition = new Vector3(-17.72771f, 1.821352f, 0);
                    removeDrag(items[count]);
                }
            }
        }

    }

    void startAnimation(GameObject obj)
    {
        // The completion callback leads to updateBowlMaterials and so on to the next tool.
        obj.GetComponent<tk2dSpriteAnimator>().Play();
        obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;
    }

    void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
    {
        updateBowlMaterials();
    }

    IEnumerator resetFunc()
    {
        yield return new WaitForSeconds(.1f);
        // Advances to the next tool and queues a pause of Item7's tweens 0.5 s later.
        StartCoroutine(updateNextTool(0));
        StartCoroutine(stopMove());
        isCollide = false;
    }
    IEnumerator resetFunc1()
    {
        yield return new WaitForSeconds(.1f);
        isCollide = false;
    }

    IEnumerator stopMove()
    {
        yield return new WaitForSeconds(.5f);
        iTween.Pause(GameObject.Find("Item7"));
    }
    IEnumerator callBowlFunc()
    {
        yield return new WaitForSeconds(5);
        // Sends the "Flavour" particles to sortingOrder -100, behind the scene, before advancing.
        GameObject.Find("Flavour").GetComponent<ParticleSystemRenderer>().sortingOrder = -100;
        StartCoroutine(updateNextTool(0));
    }
    // updates the item and prepares for next funcitonality
    void updateBowlMaterials()
    {
        Debug.Log("count item" + count);
        // Reads count before updateNextTool raises it, so count 3 finds "bowlItem3".
        bowlMaterials(GameObject.Find("bowlItem" + count));
        StartCoroutine(updateNextTool(0));
    }
    //updates the tool to be used
    IEnumerator updateNextTool(float delay)
    {
        // The sound plays and the item hides before the wait, so delay only postpones arming the
        // next tool.
        GameObject.Find("Positiveplus").GetComponent<AudioSource>().Play();
        items[count].SetActive(false);

        yield return new WaitForSeconds(delay);
        if (count < items.Length)
        {
            // count advances only while isLastDone is false; a set isDone then sends it straight
            // to 5.
            if (!(isLastDone || isLastDone))
                count++;

            if (isDone && (!isLastDone))
            {
                count = 5;
            }

            // Loops the sequence back: with count 4 and both flags false, count becomes 5 and then
            // 1. items[1] and items[2] reappear at fixed positions with new sprites, and isSecond
            // is set.
            if (count == 5 && (!isDone) && (!isLastDone))
            {
                count = 1;
                items[count].SetActive(true);
                items[count].GetComponent<tk2dSprite>().SetSprite("buttons_03");
                items[count].transform.localPosition = new Vector3(-13.98f, .1845462f, 0f);
                GameObject.Find("particle2").GetComponent<ParticleSystemRenderer>().sortingOrder = -1;
                items[count + 1].SetActive(true);
                items[count + 1].GetComponent<tk2dSprite>().SetSprite("buttons_06");
                items[count + 1].transform.localPosition = new Vector3(-13.86646f, -1.06642f, 0);
                isSecond = true;
            }

            // With isLastDone set, enableFirstTool restores tools 1 and 2 one second later.
            if (count == 5 && isLastDone)
            {
                Debug.Log("inside 5 last done");
                StartCoroutine(enableFirstTool());

            }

            reset();
            Debug.Log("count" + count);
            addDrag(items[count]);

            isOnce = false;

            // At count 4 or with isLastDone set, the overlap test stays off, so the new tool must
            // be finished some other way.
            if (count != 4 && !isLastDone)
            {
                isCollide = false;
            }
            else
                Debug.Log("inside dryer");

        }



        GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;
        blinking(items[count]);
        emitSpark();
        Debug.Log("collision enable " + isCollide);
        Debug.Log("count after collision " + count);
    }

    void addDrag(GameObject obj)
    {

        // Only centres the existing BoxCollider; the resize tests the field count, not obj, so it
        // applies to any object passed while count is 1.
        obj.AddComponent<Drag>();
        obj.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
        if (count == 1)
        {
            obj.GetComponent<BoxCollider>().size = new Vector3(2.76f, 5f, 0);
        }
    }

    IEnumerator enableFirstTool()
    {

        yield return new WaitForSeconds(1f);
        // Repeats the loop-back setup from updateNextTool and also clears isTowel, isOnce and
        // isDone and resets value to 1.
        count = 1;
        Debug.Log("inside 5 last done" + count);
        items[1].SetActive(true);
        items[1].GetComponent<tk2dSprite>().SetSprite("buttons_03");
        items[1].transform.localPosition = new Vector3(-13.98f, .1845462f, 0f);
        GameObject.Find("particle2").GetComponent<ParticleSystemRenderer>().sortingOrder = -1;
        isTowel = false;
        items[count + 1].SetActive(true);
        items[count + 1].GetComponent<tk2dSprite>().SetSprite("buttons_06");
        items[count + 1].transform.localPosition = new Vector3(-13.86646f, -1.06642f, 0);
        isSecond = true;
        isOnce = false;
        value = 1;
        isDone = false;

    }

    void removeDrag(GameObject obj)
    {
        Destroy(obj.GetComponent<Drag>());
        // Without its collider the item no longer takes part in Update's overlap test.
        Destroy(obj.GetComponent<BoxCollider>());
    }
    void blinking(GameObject obj1)
    {
        // Resumes tweens on items[count], which may differ from obj1, then starts a looping 0.4 s
        // ping-pong scale to 1.1.
        iTween.Resume(items[count]);
        iTween.ScaleTo(obj1, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", .4f));
    }
    IEnumerator callDialogue()
    {
        yield return new WaitForSeconds(1f);
        GameObject.Find("text").GetComponent<tk2dSprite>().SetSprite("dialogue_14");
        // After 1 s shows the "dialogue_14" sprite and starts GameManager's dialogue with 0.06.
        StartCoroutine(GameManager.Instance.showDialgue(.06f));
    }
    // used to add materials to bowl object
    void bowlMaterials(GameObject obj)
    {
        // Later items draw above earlier ones: count 2 gives order 47. At count 3 the child
        // renderers are shown too.
        obj.GetComponent<MeshRenderer>().sortingOrder = count + 45;
        if (count == 3)
        {
            for (int i = 0; i < obj.gameObject.transform.childCount; i++)
            {
                obj.gameObject.transform.GetChild(i).GetComponent<MeshRenderer>().enabled = true;
            }
        }

    }

    public void backBtn()
    {
        thisAudio.Play();
        // Loads scene 2; the interstitial request is made after the load call.
        Application.LoadLevel(2);
        if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
        {
            adsManager.Instance.showAdmobIntertitial();
        }
    }

    public void nextBtn()
    {
        thisAudio.Play();
        Application.LoadLevel(6);
        if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
        {
            adsManager.Instance.showAdmobIntertitial();
        }
    }
    public void mixerDone()
    {
        // Public entry point that moves to the next tool after one second.
        StartCoroutine(updateNextTool(1f));
    }
    void updatePointer(Vector3 pOS)
    {
        GameObject.Find("Pointer").transform.localPosition = new Vector3(pOS.x, pOS.y, pOS.z);
        // Moves Pointer and starts a looping 0.2 s pulse to scale 0.75.
        iTween.ScaleTo(GameObject.Find("Pointer"), iTween.Hash("x", 0.75f, "y", 0.75f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", .2f));
    }

    void emitSpark()
    {
        // The integer Range excludes its upper bound, so this picks 0, 1 or 2, and "Sparks" needs
        // at least three children.
        int randsparkVal = UnityEngine.Random.Range(0, 3);
        GameObject.Find("Sparks").gameObject.transform.GetChild(randsparkVal).GetComponent<ParticleSystem>().Play();
    }


    //___________________________________________________Corn Making STARTS__________________________________________________________________
    public void cornBtnPressed()
    {
	   GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;
        Debug.Log("inside corn btn");
       
        // Disables every piece button so a running drop chain cannot be started again; ResetAll
        // enables them.
        for (int i = 0; i < GameObject.Find("cornWithpieces").gameObject.transform.childCount; i++)
        {
            GameObject.Find("cornWithpieces").gameObject.transform.GetChild(i).GetComponent<tk2dButton>().enabled = false;
        }

        StartCoroutine(cornMovement());
    }
    IEnumerator cornMovement()
    {
        yield return new WaitForSeconds(.3f);

        // Each call drops one piece 2 units in 0.1 s with cornDestroy as the tween callback and
        // lights the next marker. Once cornDropCount reaches the child count, the pieces' parent
        // is hidden.
        if (cornDropCount < GameObject.Find("cornWithpieces").gameObject.transform.childCount)
        {

            updatePos = GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.transform.localPosition;
            float yValue = GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.transform.localPosition.y;
            iTween.MoveTo(GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject, iTween.Hash("y", yValue - 2, "islocal", true, "time", 0.1f, "easeType", "easeinbounce", "onComplete", "cornDestroy", "oncompletetarget", this.gameObject));

            GameObject.Find("cornDrops").transform.GetChild(cornCount).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }
        else
        {
            cornWithPeaces.SetActive(false);

        }


    }
    void cornDestroy()
    {
        // Puts the piece back at its saved spot but makes it transparent, then counts it and
        // queues the next drop.
        GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.transform.localPosition = new Vector3(updatePos.x, updatePos.y, updatePos.z);
        GameObject.Find("cornWithpieces").transform.GetChild(cornDropCount).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        cornDropCount++;
        cornCount++;
        StartCoroutine(cornMovement());


        // Example: the tenth drop sets "corninbowl1_03" and clears the markers, so the eleventh
        // drop lights marker 0 again. The 33 branch ends a round and needs at least 33 pieces.
        if (cornDropCount == 10)
        {

            GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("corninbowl1_03");

            GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);


            cornCount = 0;

            for (int i = 0; i < GameObject.Find("cornDrops").gameObject.transform.childCount; i++)
            {
                GameObject.Find("cornDrops").gameObject.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

            }

        }
        else if (cornDropCount == 20)
        {
            GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("corninbowl2_03");
            cornCount = 0;
            for (int i = 0; i < GameObject.Find("cornDrops").gameObject.transform.childCount; i++)
            {
                GameObject.Find("cornDrops").gameObject.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

            }
        }
        else if (cornDropCount == 33)
        {
            emitSpark();
            GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().SetSprite("corninbowl3_03");

            cornCount = 0;
            for (int i = 0; i < GameObject.Find("cornDrops").gameObject.transform.childCount; i++)
            {
                GameObject.Find("cornDrops").gameObject.transform.GetChild(i).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

            }
            CornTurnNo++;
            Debug.Log("corn no" + CornTurnNo);
            // Rounds 1 and 2 slide redBowl out and call ResetAll on completion; round 3 brings
            // "next" in.
            if (CornTurnNo < 3)
            {
               

                iTween.MoveTo(GameObject.Find("redBowl"), iTween.Hash("x", 6.81f, "time", 1f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete", "ResetAll", "oncompletetarget", this.gameObject));
            }
            else
            {
               
                iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.31f, "time", 2f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete","", "oncompletetarget", this.gameObject));
            }
        }
    }
    void ResetAll()
    {
        // Slides the bowl back, zeroes the drop counters and re-shows and re-enables every piece,
        // so a new round starts from the first child.
        iTween.MoveTo(GameObject.Find("redBowl"), iTween.Hash("x",-.169199f, "time", 1f,"islocal", true,  "easeType", iTween.EaseType.spring, "onComplete","", "oncompletetarget",this.gameObject));
        cuttingLoop = 0;
        cornDropCount = 0;
        cornCount = 0;
        cornWithPeaces.SetActive( true);
        GameObject.Find("bowlItemCorn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
        GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = true;
     
        for (int i = 0; i < GameObject.Find("cornWithpieces").gameObject.transform.childCount; i++)
        {
            GameObject.Find("cornWithpieces").gameObject.transform.GetChild(i).GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("cornWithpieces").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
        }

    }



    //_______________________________________________CORN MAKING OVER__________________________________________________________________


    public void startStove()
    {
		 GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;
	iTween.Pause(GameObject.Find("stoveBtnOn"));
        GameObject.Find("Flame").GetComponent<ParticleSystem>().Play();
        GameObject.Find("Burner").GetComponent<MeshRenderer>().enabled = true;
        // Disabling the button means the stove starts only once. "stove (1)" slides in after a 7 s
        // delay plus a 2 s move, and its completion calls enableTools.
        GameObject.Find("stoveBtnOn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("ON").GetComponent<tk2dSprite>().SetSprite("on_03");
        iTween.MoveTo(GameObject.Find("stove (1)"), iTween.Hash("x", 0.5081129f, "time", 2f, "delay", 7f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete", "enableTools", "oncompletetarget", this.gameObject));
    }
	
	void enableTools()
	{
		 // Arms the current tool the same way Start does.
		 addDrag(items[count]);
		        blinking(items[count]);
		        isCollide = false;
	}

    IEnumerator popScaleUp()
    {
        // selectedFlavour must be between 1 and popArr.Length: flavour 2 uses popArr[1]. Each
        // child scales up, then a random 0.1–1.3 s wait passes before a new coroutine handles the
        // next child.
        if (popCount < popArr[GameManager.Instance.selectedFlavour - 1].transform.childCount)
        {
            iTween.ScaleTo(popArr[GameManager.Instance.selectedFlavour - 1].transform.GetChild(popCount).gameObject, iTween.Hash("x", 1f, "y", 1f, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.8f));
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 1.3f));
            popCount++;
            StartCoroutine(popScaleUp());
        }
        else
        {

            GameObject.Find("Completion Sound").GetComponent<AudioSource>().Play();
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.31f, "time", 2f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete", "", "oncompletetarget", this.gameObject));
            iTween.MoveTo(GameObject.Find("stove (2)"), iTween.Hash("x", 9.51f, "time", 2f, "islocal", true, "onComplete", "", "oncompletetarget", this.gameObject));

            // Example: flavour 2 sets bowlItem1 to "panitem2".
            GameObject.Find("bowlItem1").GetComponent<tk2dSprite>().SetSprite("panitem" + GameManager.Instance.selectedFlavour);
        }
    }

    void ToolMove(GameObject obj)
    {
        // Slides obj to local x -3.38 after a 0.5 s delay.
        iTween.MoveTo(obj, iTween.Hash("x", -3.38f, "time", 1f, "delay", 0.5f, "islocal", true, "easeType", iTween.EaseType.easeOutExpo, "onComplete", "", "oncompletetarget", this.gameObject));
    }

    void Tooloutput(GameObject objtoAppear, float inc)
    {
        // Callers call this repeatedly. Starting from 1 with inc 0.25, value goes 1.25, 1.5 and
        // 1.75, and the fourth call requests the next tool and resets value to 1.
        if (value <= 1.5f)
        {
            value = value + inc;
            objtoAppear.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
        }
        else if (!isOnce)
        {
            isOnce = true;
            StartCoroutine(updateNextTool(0.1f));
            value = 1;
        }
    }
    void Tooloutput2(GameObject objtoDisAppear, float inc)
    {
        // With isDone set, each call after value drops below 0 requests another updateNextTool,
        // with no isOnce guard.
        if (value >= 0)
        {
            value = value - inc;
            objtoDisAppear.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
        }
        else if (isDone)
        {
            StartCoroutine(updateNextTool(0.1f));

        }
        else
        {
            if (!isOnce)
            {
                isOnce = true;
                // updateNextTool runs synchronously only up to its wait, so count below still
                // names the tool that just finished. Changing count here changes what
                // updateNextTool later advances from.
                StartCoroutine(updateNextTool(0.1f));
                Debug.Log("afeter update" + count);
                if (count == 1)
                {
                    blinking(items[count]);
                    value = 1f;
                    GameObject.Find("dust").GetComponent<MeshRenderer>().enabled = false;
                    GameObject.Find("bowlItem0").GetComponent<tk2dSprite>().SetSprite("wateronface_03");
                    GameObject.Find("bowlItem0").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                    if (isSecond)
                    {
                        isTowel = true;
                    }

                }
                if (count == 2)
                {
                    blinking(items[count]);
                    value = 0;
                    items[count].transform.localPosition = new Vector3(-9.67f, -1.06642f, 0f);
                    if (isLastTwelDone)
                    {
                        isLastDone = false;
                        // Jumps to tool 6 and arms it directly once the final towel pass is done.
                        count = 6;
                        reset();
                        Debug.Log("count" + count);
                        addDrag(items[count]);
                        blinking(items[count]);
                    }
                }
            }

            // Marks the last towel pass and returns count to 2 for it.
            if (isLastDone)
            {
                isSecond = false;
                isCollide = false;
                isLastTwelDone = true;
                count = 2;
            }
        }
    }

    void reset()
    {
        // Adds blink only if none is present, so repeated calls never stack components.
        if (!GameObject.Find("eyesClose").GetComponent<blink>())
        {
            GameObject.Find("eyesClose").AddComponent<blink>();
        }
    }

    public void girlsSelection(int i)
    {
        // Example: i = 2 sets "girl2_03".
        GameObject.Find("Girl").GetComponent<tk2dSprite>().SetSprite("girl" + i + "_03");
    }

    IEnumerator Tooloutput222(GameObject objtoAppear, float inc)
    {
        // Restarts itself every 0.3 s with no end. Later calls always target "bowlItem0 (1)" with
        // 0.01, whatever the first arguments were.
        if (value2 <= 1.5f)
        {
            value2 = value2 + inc;
            objtoAppear.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value2);
        }
        yield return new WaitForSeconds(.3f);
        StartCoroutine(Tooloutput222(GameObject.Find("bowlItem0 (1)"), 0.01f));
    }

    IEnumerator Tooloutput444(GameObject objtoAppear, float inc)
    {
        // Like Tooloutput222 but lowers value3 from 1 until it passes below 0.
        if (value3 >= 0)
        {
            value3 = value3 - inc;
            objtoAppear.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value3);
        }
        yield return new WaitForSeconds(.3f);
        StartCoroutine(Tooloutput444(GameObject.Find("bowlItem0 (1)"), 0.01f));
    }

    public void homeBtn()
    {
        // Loads scene 4 with no click sound, then requests the interstitial under the same flag
        // check.
        Application.LoadLevel(4);
        if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
        {
            adsManager.Instance.showAdmobIntertitial();
        }
    }
}
