/*
 * Runs a three-stage dough scene; doughCount holds the stage, and only nextBtn moves it forward.
 * In the first stage, btnselection picks a mould and resets the board. Update then watches the
 * dragged tool touching the pointer, stamps a shape, moves the pointer to the next target and
 * re-arms dragging through timed coroutines, until a fourth contact reveals next1. In the stove
 * stage, OvenSwitch lights the stove and brings in the hand. Update detects each dropped shape,
 * resetHand counts three drops, and doughSteam then fades the shapes in and finally reveals next2.
 */
using UnityEngine;
using System.Collections;

public class doughMaking : MonoBehaviour {

    AudioSource thisAudio;

    /// <summary>
    /// Blocks repeated stamping while the tool sits on the pointer; it is set on contact and
    /// cleared by adddrag half a second later.
    /// </summary>
    public   bool   isCollide ;
    public   bool   isDone ;
    public bool isDoughDone;
    public bool isOvenSwitchEnable;
    /// <summary>
    /// Number of shapes stamped for the current mould, from 0 to 3; it also indexes objToIntersect,
    /// and updatePositions reads index 3, so that array needs at least four entries.
    /// </summary>
    public   int    count ;
    public GameObject pointer;
    public GameObject tool;
    public GameObject hand;
    public GameObject steaminHnad;
    public GameObject[] objToIntersect ;
    /// <summary>
    /// One group per mould choice; resetValues touches shapes[0] to shapes[4] and the first three
    /// children of each, so five groups of at least three children are required.
    /// </summary>
    public GameObject[] shapes ;

    /// <summary>
    /// Mould chosen in btnselection; it is spliced into the patch and frymoud sprite names and
    /// indexes shapes.
    /// </summary>
    int         itemSelected = 0;


    /// <summary>
    /// Set when a dropped shape reaches the stove and cleared in resetHand, so each drop counts
    /// once.
    /// </summary>
    public bool isShapeCollide = false;
    public GameObject flame;
    public GameObject bubbles;
    /// <summary>
    /// Stage of the scene: 0 is the mould table, 1 the second camera position and 2 the stove; only
    /// nextBtn changes it.
    /// </summary>
    int doughCount;

    /// <summary>
    /// Opacity level shared by all doughSteam calls; each running call adds its own increment to
    /// this one field.
    /// </summary>
    float value = 1.4f;
    /// <summary>
    /// Drops made so far; it picks which child of fryshapea lights up, and the third drop ends the
    /// hand loop.
    /// </summary>
    int steamCount = 0;
    /// <summary>
    /// Hides the hand, the tool and the three next buttons, turning off both button and renderer so
    /// they can neither be seen nor clicked. It also makes the stove shapes fully transparent until
    /// doughSteam raises their alpha.
    /// </summary>
    void Start () {

        steaminHnad.SetActive(false);
        hand.SetActive(false);

        thisAudio = GetComponent<AudioSource>();
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;

        GameObject.Find("next1").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next1").GetComponent<MeshRenderer>().enabled = false;

        GameObject.Find("next2").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("next2").GetComponent<MeshRenderer>().enabled = false;

        // Pulses the Tool object to draw attention before a mould is picked.
        blinking(GameObject.Find("Tool"));

        GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;

        tool.SetActive(false);
        GameObject.Find("shapes (1)1").GetComponent<tk2dSprite>().color =new Color (1,1,1,0);
        GameObject.Find("shapes (2)1").GetComponent<tk2dSprite>().color =new Color (1,1,1,0);
        GameObject.Find("shapes (3)1").GetComponent<tk2dSprite>().color =new Color (1,1,1,0);
        GameManager.Instance.Arrcount = 5;


    }

    /// <summary>
    /// iTween completion callback for the hand's outward move; it re-arms drop detection and puts
    /// the shape back in the hand. On the first and second drops the hand slides back for another
    /// drop. On the third, with steamCount going from 2 to 3, it starts the fade instead, using a
    /// different increment for each shape.
    /// </summary>
    void resetHand()
    {
        isShapeCollide = false;
        steaminHnad.SetActive(true);
        steaminHnad.transform.localPosition = new Vector3(0.8181756f, 0.08179545f, 0f);
        steamCount++;
        if (steamCount != 3)
        {
            iTween.MoveTo(GameObject.Find("Hand"), iTween.Hash("x", -1.74f, "time", 1f, "islocal", true, "easeType", "linear", "onComplete", "", "oncompletetarget", this.gameObject));

        }
        else
        {
            GameObject.Find("PointerBake").GetComponent<MeshRenderer>().enabled = false;
            StartCoroutine(doughSteam(GameObject.Find("shapes (1)1"), 0.06f));
            StartCoroutine(doughSteam(GameObject.Find("shapes (2)1"), 0.03f));
            StartCoroutine(doughSteam(GameObject.Find("shapes (3)1"), 0.02f));

        }
    }
	
	// Update is called once per frame
	void Update () {
        
        // Stove stage: a shape carried in the hand counts as dropped when its box overlaps the box
        // of the first stove shape.
        if (!isShapeCollide)
        {
            if (GameObject.Find("shapeInHand") != null)
            {
                if (GameObject.Find("shapeInHand").GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("shapes (1)1").GetComponent<BoxCollider>().bounds))
                {
                    isShapeCollide = true;
                    GameObject.Find("PointerBake").GetComponent<MeshRenderer>().enabled = false;
                    // Lights the fryshapea child for this drop; steamCount is 0, 1 or 2 here
                    // because the loop ends at three.
                    GameObject.Find("fryshapea").gameObject.transform.GetChild(steamCount).GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
                    steaminHnad.SetActive(false);
                   
                    // The hand leaves and calls resetHand when the move finishes.
                    iTween.MoveTo(GameObject.Find("Hand"), iTween.Hash("x", -5.52f, "time", 1f, "islocal", true, "easeType", "linear", "onComplete", "resetHand", "oncompletetarget", this.gameObject));
                }
            }
        }
        // Mould stage: the tool counts as stamped when its box overlaps the pointer's box.
        if (!isCollide)
            if ( tool)
                if (tool.GetComponent<BoxCollider>().bounds.Intersects(pointer.GetComponent<BoxCollider>().bounds))
                {
                Debug.Log("count" + count);
                Debug.Log("item selected" + itemSelected);

                isCollide = true;

                    // Stops the tool's tween and dragging while it snaps onto the target; adddrag
                    // restores both later.
                    iTween.Pause(tool);
                    removeDrag(tool);

                    tool.transform.localPosition = objToIntersect[count].transform.localPosition;
                    // Turning off the target's collider marks it as used.
                    objToIntersect[count].GetComponent<BoxCollider>().enabled = false;

                    pointer.GetComponent<MeshRenderer>().enabled = false;
                    tool.SetActive(false);
                // One-based stamp number, used in the patch sprite name.
                int c = count + 1;
                    //paste dough of shapes
                    if (count < 3)
                    {
                        shapes[itemSelected].gameObject.transform.GetChild(count).GetComponent<MeshRenderer>().enabled = true;
                       
                        // Example: with itemSelected 2 and the first stamp (count 0, c 1), the
                        // sprite is patch21.
                        GameObject.Find("Dough111").GetComponent<tk2dSprite>().SetSprite("patch"+ itemSelected+c);
                        count++;
                        // Must follow count++ so the pointer moves to the next target, not the one
                        // just stamped.
                        updatePositions();
                        // After one second, showMoulds hides the shape just shown, brings the tool
                        // back and re-enables dragging.
                        StartCoroutine(showMoulds());

                    }
                    else
                    {
                        // Fourth contact: all three shapes are done, so the tool and pointer go
                        // away and next1 is shown.
                        tool.SetActive(false);
                        pointer.SetActive(false);
                        StartCoroutine(adddrag());
                        if (GameObject.Find("Dough11 (1)")!=null)
                    {
                        GameObject.Find("Dough11 (1)").SetActive(false);
                    }
                        
                        GameObject.Find("next1").GetComponent<tk2dButton>().enabled = true;
                        GameObject.Find("next1").GetComponent<MeshRenderer>().enabled = true;




                    }





                }

    }



    /// <summary>
    /// Plays the click, then picks a scene by stage: stage 0 loads scene 1, and stages 1 and 2 load
    /// scene 2.
    /// </summary>
    public void backBtn()
    {
        thisAudio.Play();
        if (doughCount == 0)
        {
            Application.LoadLevel(1);
        }
        else if (doughCount == 1)
        {
            Application.LoadLevel(2);

        }
        else if (doughCount == 2)
        {
            Application.LoadLevel(2);

            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 6.42, "time", 1f, "easeType", "spring", "onComplete", "", "oncompletetarget", this.gameObject));

        }
    }

    /// <summary>
    /// Advances the stage. From 0 to 1 it moves the camera to x 6.42; from 1 to 2 it moves it to
    /// 12.84 and calls showStove when done; in stage 2 it loads scene 3.
    /// </summary>
    public void nextBtn()
    {
        thisAudio.Play();
        if (doughCount == 0)
        {
            doughCount = 1;


            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 6.42, "time", 1f, "easeType", "spring", "onComplete", "", "oncompletetarget", this.gameObject));


        }
        else if (doughCount == 1)
        {
            doughCount = 2;
            iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", 12.84f, "time", 1f, "easeType", "spring", "onComplete", "showStove", "oncompletetarget", this.gameObject));


        }

        else if (doughCount == 2)
        {
            Application.LoadLevel(3);
        }

    }
    /// <summary>
    /// Gives all three stove shapes the frymoud sprite for the chosen mould, for example frymoud32
    /// for mould 3, and slides the stove in.
    /// </summary>
    void showStove()
    {

        GameObject.Find("shapes (1)1").GetComponent<tk2dSprite>().SetSprite("frymoud"+itemSelected+"2");
        GameObject.Find("shapes (2)1").GetComponent<tk2dSprite>().SetSprite("frymoud" + itemSelected + "2");
        GameObject.Find("shapes (3)1").GetComponent<tk2dSprite>().SetSprite("frymoud" + itemSelected + "2");
        iTween.MoveTo(GameObject.Find("MakingItemsStove"), iTween.Hash("x", -0.849143f, "time", 1f, "islocal", true, "easeType", "spring", "onComplete", "", "oncompletetarget", this.gameObject));



    }

    /// <summary>
    /// Stops any tween on the object first so the pulse does not stack with another. It then scales
    /// the object to 1.1 and back every 0.4 seconds, forever.
    /// </summary>
    void blinking(GameObject obj1)
    {


        iTween.Stop(obj1);
        iTween.ScaleTo(obj1, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
    }


    /// <summary>
    /// Button handler for choosing mould no. It shows the tool and pointer, puts the mould sprite
    /// on Tool2, records the choice in GameManager and clears earlier progress through resetValues.
    /// </summary>
    public void btnselection(int no)
    {
        tool.SetActive(true);
        isDone = false;
      


        pointer.SetActive(true);
        GameObject.Find("Tool2").GetComponent<tk2dSprite>().SetSprite("mould" + no);
        itemSelected = no;
        GameManager.Instance.selectedFlavour = no;

        resetValues();
    }
    /// <summary>
    /// Places the pointer on the target at index count and shows it; callers advance count first.
    /// </summary>
    void updatePositions()
    {
        Debug.Log("count value" + count);
        pointer.transform.localPosition = objToIntersect[count].transform.localPosition;
        GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = true;

    }

    /// <summary>
    /// Adds the Drag component back and recentres the tool's box collider.
    /// </summary>
    void addDrag(GameObject obj)
    {
        
        obj.AddComponent<Drag>();
        obj.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
      
    }


    void removeDrag(GameObject obj)
    {
        Destroy(obj.GetComponent<Drag>());
        Destroy(obj.GetComponent<BoxCollider>());
    }
    /// <summary>
    /// Half a second after a stamp, restores dragging, clears isCollide so the next contact can
    /// count, and resumes the tool's tween.
    /// </summary>
    IEnumerator adddrag()
    {
        yield return new WaitForSeconds(0.5f);
        addDrag(tool);
        isCollide = false;
        iTween.Resume(tool);
    }

    /// <summary>
    /// Returns the mould stage to its start. It sets count to 0, puts the tool at its home position
    /// and shows the plain dough sprite. It places the pointer on the first target, turns on all
    /// three target colliders and hides every stamped shape.
    /// </summary>
    void resetValues()
    {
        count = 0;
        tool.transform.localPosition = new Vector3(2.54565f, -0.1309922f, 0);
        GameObject.Find("Dough111").GetComponent<tk2dSprite>().SetSprite("dough4_03");
        pointer.transform.localPosition = objToIntersect[count].transform.localPosition;
        iTween.Resume(tool);
        for (int i = 0; i <= 2; i++)
        {
            objToIntersect[i].GetComponent<BoxCollider>().enabled = true;
        }
        for (int j = 0; j <= 2; j++)
        {
            shapes[0].gameObject.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
            shapes[1].gameObject.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
            shapes[2].gameObject.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
            shapes[3].gameObject.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = false;
            shapes[4].gameObject.transform.GetChild(j).GetComponent<MeshRenderer>().enabled = false;



        }
    }
    IEnumerator showMoulds()
    {
        yield return new WaitForSeconds(1);
        // Always true for calls from Update, which start showMoulds only after count has become 1,
        // 2 or 3; count - 1 is then the shape just shown.
        if (count < 4)
        {
            shapes[itemSelected].gameObject.transform.GetChild(count - 1).GetComponent<MeshRenderer>().enabled = false;
            tool.SetActive(true);

        }
        StartCoroutine(adddrag());
        emitSpark();
    }

    /// <summary>
    /// Plays the sparkle sound and one of three particle children; Random.Range with integers
    /// excludes the upper bound, so the index is 0, 1 or 2.
    /// </summary>
    void emitSpark()
    {
        GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
        int randsparkVal = UnityEngine.Random.Range(0, 3);
        GameObject.Find("Sparks (2)").gameObject.transform.GetChild(randsparkVal).GetComponent<ParticleSystem>().Play();
    }
    /// <summary>
    /// Stops the on-button pulse on every press. Because of isOvenSwitchEnable, the rest runs only
    /// on the first press: flame, sound, bubbles, a ping-pong pulse on the three shapes, and the
    /// hand sequence.
    /// </summary>
    public void OvenSwitch()
    {
        iTween.Stop(GameObject.Find("onbtn"));
        if (!isOvenSwitchEnable)
        {
            isOvenSwitchEnable = true;
            flame.SetActive(true);
            GameObject.Find("stovesound").GetComponent<AudioSource>().Play();
            bubbles.SetActive(true);

            

            
            iTween.ScaleTo(GameObject.Find("shapes (1)1"), iTween.Hash("x", 0.65f, "y", 0.65f, "time",1f, "easeType", "linear","onComplete","", "loopType", iTween.LoopType.pingPong, "oncompletetarget", this.gameObject));
            iTween.ScaleTo(GameObject.Find("shapes (2)1"), iTween.Hash("x", 0.65f, "y", 0.65f, "time", 1f, "easeType", "linear", "onComplete", "", "loopType", iTween.LoopType.pingPong, "oncompletetarget", this.gameObject));
            iTween.ScaleTo(GameObject.Find("shapes (3)1"), iTween.Hash("x", 0.65f, "y", 0.65f, "time", 1f, "easeType", "linear", "onComplete", "", "loopType", iTween.LoopType.pingPong, "oncompletetarget", this.gameObject));
            StartCoroutine(waitForbowl());

        }


           
    }

    /// <summary>
    /// Adds inc to the shared value and writes it as the shape's alpha. After 4.1 seconds it starts
    /// three new calls, one per shape, each adding 0.1. While value is between 4.1 and 9.5, it also
    /// swaps the shapes to their frymoud…1 sprites one second apart. The first three calls add
    /// 0.06, 0.03 and 0.02, taking value from 1.4 to 1.51. Once value passes 9.1, a call shows
    /// next2 instead.
    /// </summary>
    IEnumerator doughSteam(GameObject obj,float inc)
    {
        if (value <= 9.1f)
        {
            value += inc;
            Debug.Log("value" + value);
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);

            if (value < 9.5f && value > 4.1f)
            {
                GameObject.Find("shapes (1)1").GetComponent<tk2dSprite>().SetSprite("frymoud" + itemSelected + "1");
                GameObject.Find("shapes (1)1").GetComponent<tk2dSprite>().SortingOrder = 100;
                yield return new WaitForSeconds(1);
                GameObject.Find("shapes (2)1").GetComponent<tk2dSprite>().SetSprite("frymoud" + itemSelected + "1");
                GameObject.Find("shapes (2)1").GetComponent<tk2dSprite>().SortingOrder = 100;
                yield return new WaitForSeconds(1);
                GameObject.Find("shapes (3)1").GetComponent<tk2dSprite>().SetSprite("frymoud" + itemSelected + "1");
                GameObject.Find("shapes (3)1").GetComponent<tk2dSprite>().SortingOrder = 100;
            }
            yield return new WaitForSeconds(4.1f);
            StartCoroutine(doughSteam(GameObject.Find("shapes (1)1"), 0.1f));
            StartCoroutine(doughSteam(GameObject.Find("shapes (2)1"), 0.1f));
            StartCoroutine(doughSteam(GameObject.Find("shapes (3)1"), 0.1f));

        }
        else
        {
            GameObject.Find("next2").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next2").GetComponent<MeshRenderer>().enabled = true;

       }


    }

    /// <summary>
    /// Shows the hand and waits four seconds. It then puts the chosen mould's frymoud…2 sprite in
    /// the hand and slides the hand to x -1.74, the same spot resetHand returns it to.
    /// </summary>
    IEnumerator waitForbowl()
    {

        hand.SetActive(true);
        yield return new WaitForSeconds(4);
        steaminHnad.SetActive(true);

        GameObject.Find("shapeInHand").GetComponent<tk2dSprite>().SetSprite("frymoud" + itemSelected + "2");
        iTween.MoveTo(GameObject.Find("Hand"), iTween.Hash("x", -1.74f, "time", 1f, "islocal", true, "easeType", "linear", "onComplete", "", "oncompletetarget", this.gameObject));
    }
}
