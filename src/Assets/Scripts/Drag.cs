/*
 * Lets the player drag a sprite with the mouse and, for certain named scene objects, turns that
 * dragging into progress through a cooking step. OnMouseDown stores the start position and cursor
 * offset, lifts the sprite to the top of the sorting order and pauses its tweens. OnMouseDrag
 * makes the sprite follow the cursor and, depending on which object is held, feeds a 0.01
 * increment into a mixing or dough method. OnMouseUp snaps the sprite back and undoes the press
 * changes. All the progress methods share the single value field: while it lies in given bands
 * they change sprites or alpha, and past a limit they run completion work, most of it guarded by a
 * bool flag, that moves scene objects with iTween and sends messages to other objects.
 */
using UnityEngine;
using System.Collections;
using tk2dRuntime.TileMap;

/// <summary>
/// Unity only raises the OnMouse callbacks for objects with a collider, and the Tool branch also
/// reads this BoxCollider's bounds.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public  class Drag:MonoBehaviour
{
    /// <summary>
    /// The three events are raised at the end of press, each drag frame and release; the null
    /// checks mean having no subscribers is allowed.
    /// </summary>
    public event System.Action ActionDownEvent;
    public event System.Action ActionMoveEvent;
    public event System.Action ActionUpEvent;

    /// <summary>
    /// Position at press time; OnMouseUp puts the object back here, so every drag ends where it
    /// started.
    /// </summary>
    Vector3 initialPos;
    /// <summary>
    /// Only its z is read, as the depth passed to ScreenToWorldPoint on both press and drag.
    /// </summary>
    Vector3 screenPoint;
    /// <summary>
    /// World-space gap between the object and the cursor at press time, added back on every drag
    /// frame so the object keeps its grip point instead of jumping to centre on the cursor.
    /// </summary>
    Vector3 offset;
    /// <summary>
    /// Completion flags, each set the first time a progress method passes its limit, because the
    /// method keeps being called on every later drag frame. Some are shared: isTool by
    /// startMixingFunc1 and startMixingFunc3, isBlenderDone by startMixingFunc11 and startMixing,
    /// and isBowlDone by startMixingFunc6, startMixingFuncVegnChicken and doughMaking. On one
    /// component, the first of these to finish blocks the others' one-time step.
    /// </summary>
    private bool isTool;
    private bool isMashroomtool;
    private bool isWhisker;
    private bool isBowlDone;
    private bool isBlenderDone;
    private int initialSortingOrder;
    private bool isMain;
    /// <summary>
    /// Accumulated drag progress shared by every progress method; no method here resets it. At 0.01
    /// per drag frame, passing a limit of 2.5 takes about 251 frames.
    /// </summary>
    private float value;
    private Vector3 curScreenPoint;
    /// <summary>
    /// True while rotateFlavor is running, so repeated drag frames do not start overlapping
    /// wobbles.
    /// </summary>
    private bool isRotate;

    void OnMouseDown()
    {

        initialPos.x = transform.position.x;
        initialPos.y = transform.position.y;
        initialPos.z = transform.position.z;
   
        this.offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
        if (ActionDownEvent != null)
        {
            ActionDownEvent();
        }

        // The old order is kept for OnMouseUp; 350 makes the held sprite draw above its neighbours
        // during the drag.
        initialSortingOrder = gameObject.GetComponent<SpriteRenderer>().sortingOrder;
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = 350;
        // Stops any running iTween from pulling the object away while the player drags it;
        // OnMouseUp resumes it.
        iTween.Pause(gameObject);


     
    }
    void Update()
    {

    }
    void OnMouseDrag()
    {
        // Unity calls OnMouseDrag on every frame while the button is held, so the progress calls
        // below advance even when the cursor is not moving.
        this.curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z);
        Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
        transform.position = curPosition;
        Debug.Log("inside draggg");
        // GameObject.Find returns an object by name, and the identity comparison picks the branch
        // for the dragged object.
        if (gameObject == GameObject.Find("Item8"))
        {
       
            // Item8 and Item10 are pinned to a horizontal track: x is clamped to 12.9–15.5, and a
            // clamp with equal bounds fixes y at 0.6. For example, a cursor world point of (20, 3)
            // becomes (15.5, 0.6).
            curPosition.x = Mathf.Clamp(curPosition.x, 12.9f, 15.5f);
            curPosition.y = Mathf.Clamp(curPosition.y, .6f, .6f);
            transform.position = curPosition;
            startMixing(GameObject.Find("bowlitem7"), 0.01f);
            if (!isRotate)
            {
                StartCoroutine(rotateFlavor());
            }
        }
        if (gameObject == GameObject.Find("Item10"))
        {
      
            curPosition.x = Mathf.Clamp(curPosition.x, 12.9f, 15.5f);
            curPosition.y = Mathf.Clamp(curPosition.y, .6f, .6f);
            transform.position = curPosition;
            startMixingLast(GameObject.Find("bowlitem7"), 0.01f);

            if (!isRotate)
            {
                StartCoroutine(rotateFlavor());
            }
        }
        // Tool advances the dough only while its collider overlaps Dough1's, and its position is
        // not clamped. Every other object, Item8 and Item10 included, takes the else branch, which
        // reapplies curPosition; for those two, curPosition already holds the clamped values.
        if (gameObject == GameObject.Find("Tool"))
        {
            if (GameObject.Find("Tool").GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("Dough1").GetComponent<BoxCollider>().bounds))
            {
                doughMaking(GameObject.Find("Dough1"), 0.01f);
                Debug.Log("inside 5");
            }
        }
        else
        {
            transform.position = curPosition;
            Debug.Log("inside 6");
        }


        if (ActionMoveEvent != null)
        {
            ActionMoveEvent();
        }
    }

    void OnMouseUp()
    {
        // Snaps back whatever happened during the drag, including the far-off placement that
        // startMixing and startMixingLast give finished items.
        transform.position = new Vector3(initialPos.x, initialPos.y, initialPos.z);
        gameObject.GetComponent<SpriteRenderer>().sortingOrder = initialSortingOrder;
        iTween.Resume(gameObject);
        if (ActionUpEvent != null)
        {
            ActionUpEvent();
        }
    }


    void startMixingFunc2(GameObject obj, float inc)
    {
    }
    /// <summary>
    /// Alpha follows value directly. While value is between 0.5 and 1.1, each frame hides bowlItem0
    /// through bowlItem5 and swaps the sprite. Once value passes 1.7, a single run slides Item71
    /// and sends "updatet" to Scene1.
    /// </summary>
    void startMixingFunc11(GameObject obj, float inc)
    {
        if (value <= 1.7f)
        {
            value += inc;
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
            if (value < 1.1f && value > 0.5f)
            {
                for (int a = 0; a <= 5; a++)
                {
                    GameObject.Find("bowlItem" + a).GetComponent<MeshRenderer>().enabled = false;
                }
                obj.GetComponent<tk2dSprite>().SetSprite("cooking (7)");
            }
            if (value < 2.5f && value > 1.6f)
            {
            }
        }
        else
        {
            if (!isBlenderDone)
            {
                Debug.Log("inside spoon");
                isBlenderDone = true;

                iTween.MoveTo(GameObject.Find("Item71"), iTween.Hash("x", -3.55f, "islocal", true));
                GameObject.Find("Scene1").SendMessage("updatet");
            }
        }

    }
    /// <summary>
    /// Changes no alpha, only sprites: "cooking (9)" while value is between 0.5 and 1.1, after
    /// hiding bowlItem8 and bowlItem9, then "cooking (10)" between 1.6 and 2.5.
    /// </summary>
    void startMixingFunc3(GameObject obj, float inc)
    {
        if (value <= 2.5f)
        {
            value += inc;
            if (value < 1.1f && value > 0.5f)
            {
                GameObject.Find("bowlItem9").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("bowlItem8").GetComponent<MeshRenderer>().enabled = false;
                obj.GetComponent<tk2dSprite>().SetSprite("cooking (9)");
            }
            if (value < 2.5f && value > 1.6f)
            {
                obj.GetComponent<tk2dSprite>().SetSprite("cooking (10)");
            }
        }
        else
        {
            if (!isTool)
            {
                Debug.Log("inside spoon");
                isTool = true;

                // Runs once: slides the next tool in, disables onBtn, deactivates toolsBG and
                // swaps which ButtonsText child is shown.
                iTween.MoveTo(GameObject.Find("Item33 (2)"), iTween.Hash("x", -4.98f, "islocal", true));
                GameObject.Find("onBtn").GetComponent<tk2dButton>().enabled = false;
                GameObject.Find("toolsBG").SetActive(false);
                GameObject.Find("ButtonsText").gameObject.transform.GetChild(1).GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("ButtonsText").gameObject.transform.GetChild(0).GetComponent<MeshRenderer>().enabled = true;
            }

            // Sits outside the flag, so the next button is enabled again on every drag frame after
            // completion.
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
        }

    }
    /// <summary>
    /// Alpha follows value, and the sprite changes only in the narrow 0.9–1.0 window, which 0.01
    /// steps cross in about ten frames. Past 2.5, a single run slides Item33 and sends "updatet" to
    /// Scene1.
    /// </summary>
    void startMixingFunc1(GameObject obj, float inc)
    {
        if (value <= 2.5f)
        {
            value += inc;
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
            if (value < 1f && value > 0.9f)
            {
                obj.GetComponent<tk2dSprite>().SetSprite("cooking (1)");

            }
        }
        else
        {
            if (!isTool)
            {
                isTool = true;

                iTween.MoveTo(GameObject.Find("Item33"), iTween.Hash("x", -4.98f, "islocal", true));
               
                GameObject.Find("Scene1").SendMessage("updatet");
            }
        }

    }
    /// <summary>
    /// Alpha rises in steps instead of following value: 0.4 between 0.2 and 1, 0.7 between 1 and
    /// 1.5, and 1 between 1.5 and 1.9.
    /// </summary>
    void startMixingFunc4(GameObject obj, float inc)
    {
        if (value <= 2f)
        {
            value += inc;
            if (value < 1f && value > 0.2f)
            {
                obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, .4f);
                obj.GetComponent<tk2dSprite>().SetSprite("cook2_03");
            }
            if (value < 1.5f && value > 1f)
            {
                obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, .7f);
            }
            if (value < 1.9f && value > 1.5f)
            {
                obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1f);
            }


        }
        else
        {
            if (!isMashroomtool)
            {
                isMashroomtool = true;
                GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled = false;

                // Starts a tween chain: the move to 7.58 takes 2 s, and its completion calls
                // changeTexturenComeBack on this object by name. That method calls enableBurner
                // the same way, so renaming either method breaks the chain. The burner comes back
                // on about 4 s after completion.
                iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", 7.58f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "changeTexturenComeBack", "oncompletetarget", transform.gameObject));
                GameObject.Find("Item16").GetComponent<MeshRenderer>().enabled = false;
            }
        }
    }
    /// <summary>
    /// Second link of the chain: hides bowlItem3 while the bowl is away, then tweens it back.
    /// </summary>
    void changeTexturenComeBack()
    {
        GameObject.Find("bowlItem3").GetComponent<MeshRenderer>().enabled = false;
        iTween.MoveTo(GameObject.Find("bowl"), iTween.Hash("x", 1.376944f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "enableBurner", "oncompletetarget", transform.gameObject));
    }
    /// <summary>
    /// Last link: shows the burner again, slides three objects over 2 s and sends "updateNext" to
    /// Scene1.
    /// </summary>
    void enableBurner()
    {
        GameObject.Find("burnerOn").GetComponent<MeshRenderer>().enabled = true;
        iTween.MoveTo(GameObject.Find("Bg2 (2)"), iTween.Hash("x", 4.650667f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "", "oncompletetarget", transform.gameObject));
        iTween.MoveTo(GameObject.Find("Item7"), iTween.Hash("x", -1.097042f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "", "oncompletetarget", transform.gameObject));
        iTween.MoveTo(GameObject.Find("Item8"), iTween.Hash("x", 2.566892f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "", "oncompletetarget", transform.gameObject));
        GameObject.Find("Scene1").SendMessage("updateNext");
    }
    /// <summary>
    /// Uses the same stepped alpha as startMixingFunc4. In the first band, it also shows this
    /// renderer and makes bowlItem7 fully transparent, so the new contents replace the old.
    /// </summary>
    void startMixingFunc5(GameObject obj, float inc)
    {
        if (value <= 2f)
        {
            value += inc;
            if (value < 1f && value > 0.2f)
            {
                obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, .4f);
                obj.GetComponent<tk2dSprite>().SetSprite("cook3_03");
                obj.GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("bowlItem7").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            }
            if (value < 1.5f && value > 1f)
            {
                obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, .7f);
            }
            if (value < 1.9f && value > 1.5f)
            {
                obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1f);
            }
        }
        else
        {
            if (!isWhisker)
            {
                isWhisker = true;
                GameObject.Find("Item91").GetComponent<MeshRenderer>().enabled = false;
                iTween.MoveTo(GameObject.Find("Item10"), iTween.Hash("x", -1.158278f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "", "oncompletetarget", transform.gameObject));
                iTween.MoveTo(GameObject.Find("Item11"), iTween.Hash("x", 0.09723854f, "islocal", true, "time", 2f, "easeType", "linear", "onComplete", "", "oncompletetarget", transform.gameObject));
                // This 0.1 s slide finishes long before the 2 s slides of Item10 and Item11, so
                // enableNextTools sends "updateNext" while those two are still moving.
                iTween.MoveTo(GameObject.Find("Bg2 (2)"), iTween.Hash("x", -4.650667f, "islocal", true, "time", 0.1f, "easeType", "linear", "onComplete", "enableNextTools", "oncompletetarget", transform.gameObject));
            }
        }
    }
    /// <summary>
    /// Alpha follows value, and bowlitem0 is hidden between 1.5 and 1.9. Past 2, a single run hides
    /// item7, shows the next button and asks Game to emit a spark.
    /// </summary>
    void startMixingFunc6(GameObject obj, float inc)
    {
        if (value <= 2f)
        {
            value += inc;
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
            if (value < 1.9f && value > 1.5f)
            {
                GameObject.Find("bowlitem0").GetComponent<MeshRenderer>().enabled = false;
            }
        }
        else
        {
            if (!isBowlDone)
            {

                isBowlDone = true;
                GameObject.Find("item7").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("Game").SendMessage("emitSpark");
            }
        }
    }
    /// <summary>
    /// GameManager.Instance.SelectedDumpling equal to 1 picks the "mixedvegi" sprites; any other
    /// value picks "mixedchick". The else-if keeps the bands exclusive: value 1.3 gives the
    /// first-stage sprite and hides bowlitem0 through bowlitem8, while 1.7 gives the second-stage
    /// sprite.
    /// </summary>
    void startMixingFuncVegnChicken(GameObject obj, float inc)
    {
        if (value <= 2f)
        {
            value += inc;
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
            if (value < 1.5f && value > 1.1f)
            {
                for (int a = 0; a <= 8; a++)
                {
                    GameObject.Find("bowlitem" + a).GetComponent<MeshRenderer>().enabled = false;
                }
                if (GameManager.Instance.SelectedDumpling == 1)
                {
                    obj.GetComponent<tk2dSprite>().SetSprite("mixedvegi1_03");
                   
                }
                else
                {
                    obj.GetComponent<tk2dSprite>().SetSprite("mixedchick1_03");
                
                }
            }
            else if (value < 2f && value > 1.5f)
            {
                if (GameManager.Instance.SelectedDumpling == 1)
                {
                    obj.GetComponent<tk2dSprite>().SetSprite("mixedvegi2_03");

                }
                else
                {
                    obj.GetComponent<tk2dSprite>().SetSprite("mixedchick2_03");
                	
                }
            }
        }
        else
        {
            if (!isBowlDone)
            {
                isBowlDone = true;
                GameObject.Find("ItemSc212").GetComponent<MeshRenderer>().enabled = false;
                GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("Game").SendMessage("emitSpark");
            }
        }
    }
    /// <summary>
    /// Called by name as the iTween completion target from startMixingFunc5.
    /// </summary>
    void enableNextTools()
    {
        GameObject.Find("Scene1").SendMessage("updateNext");
    }
    /// <summary>
    /// Needs about 311 drag frames to pass 3.1. Bands are exclusive and leave gaps: 1.2 gives
    /// dough2, 1.6 changes nothing, 1.8 gives dough3 and hides Flour, and 2.8 gives dough4.
    /// Completion makes Tool transparent, shows Sc3next and plays the sparkle sound and burst.
    /// </summary>
    void doughMaking(GameObject obj, float inc)
    {
        
        if (value <= 3.1f)
        {
            value += inc;
            Debug.Log("value" + value);
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
            if (value < 1.5f && value > 0.9f)
            {
                obj.GetComponent<tk2dSprite>().SetSprite("dough2_sc2_02");
            }
            else if (value < 2f && value > 1.7f)
            {
                obj.GetComponent<tk2dSprite>().SetSprite("dough3_sc2_02");
                GameObject.Find("Flour").GetComponent<MeshRenderer>().enabled = false;
            }

            else if (value < 3f && value > 2.7f)
            {
                obj.GetComponent<tk2dSprite>().SetSprite("dough4_sc2_02");
            }
        }
        else
        {
            if (!isBowlDone)
            {
                isBowlDone = true;
                GameObject.Find("Tool").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);

                GameObject.Find("Sc3next").GetComponent<tk2dButton>().enabled = true;
                GameObject.Find("Sc3next").GetComponent<MeshRenderer>().enabled = true;
                GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
                GameObject.Find("Burst (6)").GetComponent<ParticleSystem>().Play();
            }
        }
    }
    /// <summary>
    /// Four bands swap the bowl sprite to step2 through step5, with sprites loaded by name from
    /// Resources on each frame inside a band. Gaps such as 2.5–2.6 keep the previous sprite. The
    /// first band also shows the bowl and hides bowlitem0 through bowlitem6 and the oil.
    /// </summary>
    void startMixing(GameObject obj, float inc)
    {
        if (value <= 5.5f)
        {
            value += inc;
            if (value < 2.5f && value > 1.6f)
            {
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("step2");
                obj.GetComponent<SpriteRenderer>().enabled = true;
                for (int a = 0; a <= 6; a++)
                {
                    GameObject.Find("bowlitem" + a).GetComponent<SpriteRenderer>().enabled = false;
                }
                GameObject.Find("oilinpan").GetComponent<SpriteRenderer>().enabled = false;
            }
            if (value < 3.5f && value > 2.6f)
            {
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("step3");
            }
            if (value < 4.5f && value > 3.6f)
            {
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("step4");
            }
            if (value < 5.5f && value > 4.6f)
            {
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("step5");
            }
        }
        else
        {

            // Runs on every frame past the limit. OnMouseDrag places Item8 at the cursor before
            // this call each frame, then this moves it to local (1000,10,10). The zero alpha keeps
            // it unseen there, at the cursor and after OnMouseUp returns it.
            GameObject.Find("Item8").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("Item8").transform.localPosition = new Vector3(1000,10,10);

            if (!isBlenderDone)
            {
                isBlenderDone = true;

                GameObject.Find("Game").SendMessage("enableNextTool");
            }
        }
    }
    /// <summary>
    /// Single band: between 1.6 and 2.5, shows "step7final" and hides bowlitem8. Past 2.5, every
    /// frame moves Item10 away, makes it transparent and enables the next button.
    /// </summary>
    void startMixingLast(GameObject obj, float inc)
    {
        if (value <= 2.5f)
        {
            value += inc;
            if (value < 2.5f && value > 1.6f)
            {
                obj.GetComponent<SpriteRenderer>().sprite = Resources.Load<Sprite>("step7final");
                obj.GetComponent<SpriteRenderer>().enabled = true;
                GameObject.Find("bowlitem8").GetComponent<SpriteRenderer>().enabled = false;
            }
        }
        else
        {
            GameObject.Find("Item10").transform.localPosition = new Vector3(1000, 1110, 10);
            GameObject.Find("Item10").GetComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
        }
    }
    /// <summary>
    /// Alpha follows value, and bowlItem4 is hidden on each frame below the limit. Past it, every
    /// call hides the jug, enables next and starts a 3 s bounce of the next button to x 2.680884.
    /// </summary>
    void startMixingFinalFlavour(GameObject obj, float inc)
    {
        if (value <= 2.5f)
        {
            value += inc;
            obj.GetComponent<tk2dSprite>().color = new Color(1, 1, 1, value);
            GameObject.Find("bowlItem" + 4).GetComponent<MeshRenderer>().enabled = false;
            if (value < 2.5f && value > 1.6f)
            {
            }
        }
        else
        {
            GameObject.Find("WaterJug (2)").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0);
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
            iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.680884f, "time", 3f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "onComplete", "", "oncompletetarget", transform.gameObject));
        }
    }
    /// <summary>
    /// One wobble lasts 0.5 s: the bowl is mirrored for 0.4 s, restored, and the flag is cleared
    /// 0.1 s later, so drag frames in between do not start another.
    /// </summary>
    IEnumerator rotateFlavor()
    {
        isRotate = true;
        GameObject.Find("bowlitem7").transform.localScale = new Vector3(-1f, 1f, 1f);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("bowlitem7").transform.localScale = new Vector3(1f, 1f, 1f);
        yield return new WaitForSeconds(0.1f);
        isRotate = false;
    }
}
