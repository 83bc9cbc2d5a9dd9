/*
 * Drives the final serving and eating scene. Start records the scene number and hides lock icons
 * for items already unlocked in PlayerPrefs. The menu buttons open a salad or drinks dialogue, and
 * an item press shows the chosen sprite. nextBtn then switches to eating, where Update stamps a
 * mask at each click on RECT. A baking sequence is chained through iTween onComplete callbacks:
 * bakingScene, reversePanEfect, placeonTable and takeBack pass control in turn, coordinated by
 * countBaking and pizzaBakingStarted. Screenshots are started by screenshot, and Update polls for
 * the file before allowing the next capture.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.IO;

public class Scene4 : MonoBehaviour
{
    #region variables
    private AudioSource thisAudio;
    /// <summary>
    /// Set to "salad" or "drinks" by btnSelectionnnnn. It decides which sprite an item press
    /// changes, and Update uses it as a sprite-name prefix.
    /// </summary>
    private string dialgueCategory;
    /// <summary>
    /// Full path of the latest screenshot, which Update checks each frame.
    /// </summary>
    private string imageStr;

    #region drinks salad

    /// <summary>
    /// Button number i opens dialgues[i - 1], so the order of this array must match the button
    /// numbering.
    /// </summary>
    public GameObject [] dialgues;

    #endregion

    #region backing sec
    /// <summary>
    /// Number of finished bake passes. takeBack only increments it while it is below 1, so it goes
    /// from 0 to 1 and no higher.
    /// </summary>
    int countBaking;
    int sceneno;
    bool isDialogueDisable;
    bool pizzaBakingStarted;
    bool isPizzaDone;
    bool isCheese;
    bool startEating;
    bool isCaptureStarted;
    public GameObject bakingBg;
    public GameObject scrollBar;
    public GameObject sideorder;
    public GameObject sideorderBtn;

    public GameObject fbbtn;
    public GameObject replaybtn;
    public GameObject screenshotBtn;
    public GameObject finalSceneEatBtn;

    
    /// <summary>
    /// Numbers the screenshot files, so the first is ScreenShot1.png, then ScreenShot2.png.
    /// </summary>
    private int picCount = 0;
    private int tempFileCount = 0;


    #endregion
    #region image catching
    /// <summary>
    /// Zero-padded to six digits in capimage, so 7 becomes "000007".
    /// </summary>
    private int frameCount = 0;

    #endregion

    #region tongue

    private bool isTongue = false;
    private bool islickingStart = false;
    #endregion

    #region choco liquid
    /// <summary>
    /// Last item number pressed, used by unlockItem to build its PlayerPrefs key.
    /// </summary>
    private int tempSelection;
    #endregion

    public GameObject dummyRect;
    #endregion
    public GameObject [] masks;
    public Sprite[] sprDrinks;
    public Sprite[] sprSalad;

    #region Functions
    // Use this for initialization
    void Start()
    {
		GameManager.Instance.sceneNo = 6;
        Debug.Log("selected flavour scene4" + GameManager.Instance.selectedFlavour);
        thisAudio = GetComponent<AudioSource>();
        GameManager.Instance.Arrcount = 8;
        // Runs at load so items unlocked in an earlier session already show without their lock
        // icon.
        checklocks();
        adsManager.Instance.showAppLovin();                

    }

    /// <summary>
    /// Stops the licking particles after one second. One second later it resets isTongue so licking
    /// can start again.
    /// </summary>
    private IEnumerator enable()
    {
        yield return new WaitForSeconds(1);
        iTween.RotateTo(GameObject.Find("Tongue"), iTween.Hash("z", 1f, "easeType", iTween.EaseType.linear, "time", 0.1f));
		GameObject.Find("lickingParticle").GetComponent<ParticleSystemRenderer>().enabled = false;
		GameObject.Find("lickingParticle").GetComponent<ParticleSystem>().Stop();

        yield return new WaitForSeconds(1);
        iTween.RotateTo(GameObject.Find("Tongue"), iTween.Hash("z", 1f, "easeType", iTween.EaseType.linear, "time", 0.1f));
        isTongue = false;

    }

    /// <summary>
    /// Prefix for the sauce sprite names built in changeShapes. When it is "heart", placeonTable
    /// also moves the pizza after the last bake pass.
    /// </summary>
    private string sauceTypes = "circle";

    private int selectedItem = 1;
    private int tempSauce = 1;
    private int tempShape = 1;

    /// <summary>
    /// Pizza shape alpha, raised by changeOpacity on each pass.
    /// </summary>
    private float inc = 0.5f;
    private int count = 1;
    private float incc = 0.1f;
    private string folder = "frame dumps";
    private float valueLick = 1f;
    private int isLick = 1;
    private int glassno = 1;

	void Update()
	{
		// The capture is written asynchronously, so the file is polled every frame. When it
		// appears, the spinner stops and screenshot accepts a new request.
		if (isCaptureStarted) {
			Debug.Log("pic updating");
			if(File.Exists(imageStr))
			{
				Handheld.StopActivityIndicator(); 
				Debug.Log("pic captured");
				isCaptureStarted = false;
			}
		}
        #region burger cooking

        if  ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) || Input.GetMouseButtonDown(0))
        {
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
			// The raycast branch also needs GetMouseButtonDown, so a touch only counts when it
			// registers as a mouse press in the same frame.
			if (Physics.Raycast(ray, out hit) && Input.GetMouseButtonDown(0))
			{
                if (hit.transform.name.Contains("dummyRect") && dialgueCategory == "topping (")
				{
					// The post-increment gives each placed topping a unique name: item1, item2 and
					// so on.
					GameObject g2 = new GameObject("item" + count++);
					g2.AddComponent<tk2dSprite>();
					g2.GetComponent<tk2dSprite>().Collection = GameObject.Find("wafer").GetComponent<tk2dSprite>().Collection;
                    // With selectedItem 3 this sets the sprite "topping (3)".
                    g2.GetComponent<tk2dSprite>().SetSprite(dialgueCategory + selectedItem + ")");
					
					g2.GetComponent<tk2dSprite>().SortingOrder = 14;
					g2.tag = "custom";
                    // The z value of 150 sets the distance from the camera at which the screen
                    // point is turned into a world position.
                    g2.transform.localPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 150));
				}
				if (hit.transform.name.Contains("RECT"))
                {
                    Debug.Log("insid scene4 burger");
					if (startEating)
					{
						Debug.Log("insid rect masking burger");
						if (!GameObject.Find("eatSound").GetComponent<AudioSource>().isPlaying)
						{
							GameObject.Find("eatSound").GetComponent<AudioSource>().Play();
						}
						// Clones the "mask" object at the click point, 5 units in front of the
						// camera. Each click adds another mask on the food.
						Instantiate(GameObject.Find("mask"), Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5)), Quaternion.identity);

						GameObject.Find("lickParticle").transform.localPosition = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 21);
						GameObject.Find("lickParticle").GetComponent<ParticleSystem>().Play();
						
					}
				}
			}
		}
        #endregion
    }

    public void backBtn()
    {
        thisAudio.Play();
        // Loads the scene at build index 4.
        Application.LoadLevel(4);
    }

    public void nextBtn()
    {
		GameObject.Find("Burst (6)").GetComponent<ParticleSystem>().Play();
        thisAudio.Play();
        isDialogueDisable = false;
        sceneno = 1;
        startEating = true;
        // Once ButtonsBar is inactive, GameObject.Find can no longer locate it, because Find skips
        // inactive objects.
        GameObject.Find("ButtonsBar").SetActive(false);
        // Turning on the RECT collider lets the raycast in Update hit it, which is what lets
        // eating clicks place masks.
        GameObject.Find("RECT").GetComponent<BoxCollider>().enabled = true;
        iTween.MoveTo(GameObject.Find("FinalSceneBtns"), iTween.Hash("y", 0.23f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 1));
        GameObject.Find("Completion Sound").GetComponent<AudioSource>().Play();
        adsManager.Instance.showAppLovin();

    }

    /// <summary>
    /// i is 1-based. For example, i = 2 opens dialgues[1] and sets the category to "drinks". The
    /// buttons bar slides up out of view first.
    /// </summary>
    public void btnSelectionnnnn(int i)
    {
        thisAudio.Play();
        isDialogueDisable = false;
        iTween.MoveTo(GameObject.Find("ButtonsBar"), iTween.Hash("y", 20.68f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        
        for (int j = 0; j < dialgues.Length; j++)
        {
            if (i == (j+1))
            {
                Debug.Log("inside if dialgues");
                dialgues[j].SetActive(true);
                iTween.MoveTo(dialgues[j], iTween.Hash("y",0.23f,"islocal",true,"easeType",iTween.EaseType.easeInOutBounce,"time",0.4f,"onComplete",string.Empty,"oncompletetarget",this.gameObject));
            }
        }

        if (i == 1)
        {
           dialgueCategory = "salad";
        }
        if (i == 2)
        {
            dialgueCategory = "drinks";

        }
    }

    /// <summary>
    /// k is 1-based, so k = 1 shows sprSalad[0] or sprDrinks[0]. A k beyond the array length
    /// throws.
    /// </summary>
    public void onItemsPresss(int k)
    {
        tempSelection = k;
        StartCoroutine(emitSpark());
        iTween.MoveTo(GameObject.Find("ButtonsBar"), iTween.Hash("y", 0.23f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        selectedItem = k;
        isDialogueDisable = true;
        if (dialgueCategory == "salad")
        {
            GameObject.Find("salad").GetComponent<SpriteRenderer>().enabled = true;
            
            GameObject.Find("salad").GetComponent<SpriteRenderer>().sprite = sprSalad[k - 1];
        }
        if (dialgueCategory == "drinks")
        {
            GameObject.Find("drink").GetComponent<SpriteRenderer>().enabled = true;

            GameObject.Find("drink").GetComponent<SpriteRenderer>().sprite = sprDrinks[k - 1];
            // The next button is revealed only after a drink has been chosen.
            GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("next").GetComponent<MeshRenderer>().enabled = true;
        }
        // Slides every dialogue down out of view, not just the open one.
        for (int i = 0; i < dialgues.Length; i++)
        {
            iTween.MoveTo(dialgues[i], iTween.Hash("y", -6.64f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f, "onComplete", string.Empty, "oncompletetarget", this.gameObject));
        }
    }

    private void disableFunc()
    {
        for (int i = 0; i < dialgues.Length; i++)
        {
            dialgues[i].SetActive(false);
        }
    }
    private void enableFunc()
    {
        for (int i = 0; i < dialgues.Length; i++)
        {
            dialgues[i].SetActive(true);
        }
    }
    /// <summary>
    /// Child 0 of sauceDialgue is skipped. Children 1 to 6 get names such as "circlesauce (2)" when
    /// sauceTypes is "circle".
    /// </summary>
    private void changeShapes()
    {
        for (int i = 1; i <= 6; i++)
        {
            GameObject.Find("sauceDialgue").transform.GetChild(i).gameObject.GetComponent<tk2dSprite>().SetSprite(sauceTypes + "sauce" + " (" + i + ")");
        }
    }
   
    /// <summary>
    /// Closes the dialogue without making a choice: it re-enables next and prev, brings the buttons
    /// bar back and hides every dialogue.
    /// </summary>
    public void crossBtn() // close btn of dialgue box
    {

        thisAudio.Play();
        GameObject.Find("next").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
        iTween.MoveTo(GameObject.Find("ButtonsBar"), iTween.Hash("y", 0.23f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.1f));
        isDialogueDisable = true;
        for (int i = 0; i < dialgues.Length; i++)
        {
            iTween.MoveTo(dialgues[i], iTween.Hash("y", -6.64f, "islocal", true, "easeType", iTween.EaseType.easeInOutBounce, "time", 0.4f, "onComplete", string.Empty, "oncompletetarget", this.gameObject));
        }
    }

	/// <summary>
	/// Pulses every child except the first in each dialogue, enlarging it by 0.1 and restoring it.
	/// Each child takes 0.4 s, one after another across all dialogues.
	/// </summary>
	private IEnumerator scaleUpEffect()
	{
        for (int i = 0; i < dialgues.Length; i++)
		{
            if (dialgues[i] != null)
			{
                for (int j = 0; j < dialgues[i].transform.childCount; j++)
				{
                    float x = dialgues[i].transform.GetChild(j).gameObject.transform.localScale.x;
                    float y = dialgues[i].transform.GetChild(j).gameObject.transform.localScale.y;

                    if (j != 0)
                    {
                        iTween.ScaleTo(dialgues[i].transform.GetChild(j).gameObject, iTween.Hash("x", (x + 0.1f), "y", (y + 0.1f), "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
                        yield return new WaitForSeconds(0.2f);
                        iTween.ScaleTo(dialgues[i].transform.GetChild(j).gameObject, iTween.Hash("x", (x), "y", (y), "easeType", iTween.EaseType.easeInBounce, "time", 0.1f));
                        yield return new WaitForSeconds(0.2f);
                    }
				}

			}
		}
	}


    /// <summary>
    /// Adds the Cupcake collider one second after the coroutine starts and sets its centre and
    /// size.
    /// </summary>
    private IEnumerator addcol()
    {
        yield return new WaitForSeconds(1);

        GameObject.Find("Cupcake").AddComponent<BoxCollider>();
        GameObject.Find("Cupcake").GetComponent<BoxCollider>().center = new Vector3(0.23f, 1.17f, 10f);
        GameObject.Find("Cupcake").GetComponent<BoxCollider>().size = new Vector3(5.77f, 4f, 0);
    }
    #region baking scene
    /// <summary>
    /// Starts the baking chain. prev stays disabled until placeonTable reaches the last pass.
    /// </summary>
    private void bakingScene()
    {
        GameObject.Find("prev").GetComponent<tk2dButton>().enabled = false;
        iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1, "onComplete", "reversePanEfect", "oncompletetarget", this.gameObject));

    }

    /// <summary>
    /// When baking has not started, the pizza is parented to the pan so they drop together.
    /// Otherwise the pizza is detached, reshaped and the pan leaves, ending in takeBack.
    /// placeonTable is started on every call but only acts while baking has not started.
    /// </summary>
    private void reversePanEfect()
    {
        if (!pizzaBakingStarted) // FIRST TIME COMES HERE
        {
			if (countBaking <= 1) // baking count (1)
			{
				GameObject.Find("Pizza").transform.parent = GameObject.Find("pan").transform;
				iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -9.845722f, "time", 0.5f, "easeType", "linear", "onComplete", string.Empty, "oncompletetarget", this.gameObject));
			}
		}
        else // FIRST TIME OVER AND COMES HERE
        {

			GameObject.Find("Pizza").transform.parent = null;
            StartCoroutine(changePizzaShape()); // at this time pizza imge will be change for second time
            iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -9.845722f, "time", 0.5f, "easeType", "linear", "onComplete", "takeBack", "oncompletetarget", this.gameObject));
        }
        StartCoroutine(placeonTable());
    }

    private IEnumerator placeonTable()
    {
        if (!pizzaBakingStarted)
        {
            Debug.Log("count baking" + countBaking);
			// From countBaking 0: wait 2 s, show bakingBg, and send the pan back to
			// reversePanEfect, which detaches the pizza. takeBack then waits 5 s, sets countBaking
			// to 1 and restarts the chain. On this second pass, countBaking == 1 hides bakingBg,
			// shows the side-order button and enables prev. A final reversePanEfect call ends in
			// takeBack, which does nothing.
			yield return new WaitForSeconds(2f);
            bakingBg.SetActive(true);
            GameObject.Find("stovesound").GetComponent<AudioSource>().Play();
            pizzaBakingStarted = true;
            if (countBaking == 1) // baking count (1)
            {
                bakingBg.SetActive(false);
                sideorderBtn.SetActive(true);
                GameObject.Find("stovesound").GetComponent<AudioSource>().Stop();
                GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
                iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -3.19f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1, "onComplete", "reversePanEfect", "oncompletetarget", this.transform.gameObject));
				if(sauceTypes=="heart")
				{
					yield return new WaitForSeconds(1f);
					GameObject.Find("Pizza").transform.position = new Vector3(GameObject.Find("Pizza").transform.position.x, -2.32f, 30f );
					
				}

            }
            else
            {
                iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1, "onComplete", "reversePanEfect", "oncompletetarget", this.transform.gameObject));
            }

        }
    }

    private IEnumerator takeBack()
    {
        // Only acts while countBaking is 0, so the pan goes through a second cycle exactly once.
        if(countBaking < 1 ) // baking count (1)
		{
            yield return new WaitForSeconds(5f);
            pizzaBakingStarted = false;
                iTween.MoveTo(GameObject.Find("pan"), iTween.Hash("y", -1.43f, "islocal", true, "easeType", iTween.EaseType.linear, "time", 1, "onComplete", "reversePanEfect", "oncompletetarget", this.transform.gameObject));
            countBaking++;
		}
    }

    private IEnumerator changePizzaShape()
    {
        yield return new WaitForSeconds(0.5f);

        if (isCheese)
        {
            // Clearing the flag means the cheese melts only on the first shape change.
            isCheese = false;
            yield return new WaitForSeconds(0.7f);

            GameObject[] go1 = GameObject.FindGameObjectsWithTag("cheese");
            foreach (GameObject gob in go1)
            {
                // Each piece of cheese is shrunk to zero and then grown to full size over 2 s with
                // the melted sprite.
                gob.transform.localScale = new Vector3(0, 0, 0);
                gob.GetComponent<tk2dSprite>().Collection = GameObject.Find("PizzaCheese").GetComponent<tk2dSprite>().Collection;
                gob.GetComponent<tk2dSprite>().SetSprite("meltedcheese_03");
                iTween.ScaleTo(gob, iTween.Hash("x", 1.0f, "y", 1.0f, "z", 1.0f, "easeType", iTween.EaseType.linear, "time", 2f));
                gob.GetComponent<tk2dSprite>().SortingOrder = 15;
            }
        }
        StartCoroutine(changeOpacity(0.01f));
    }

    private IEnumerator changeOpacity(float value)
    {
        // inc starts at 0.5, so the first call gives an alpha of 0.51. Each rescheduled call, 0.4
        // s apart, adds 0.1: 0.61, 0.71 and so on.
        inc += value;
        yield return new WaitForSeconds(0.4f);
            GameObject.Find("Mainbg").GetComponent<tk2dSprite>().Collection = GameObject.Find("bakePizza").GetComponent<tk2dSprite>().Collection;
            GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().Collection = GameObject.Find("bakePizza").GetComponent<tk2dSprite>().Collection;
            // With tempShape 1 the sprite name is "shape11".
            GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().SetSprite("shape" + tempShape + "1");
            GameObject.Find("Mainbg").GetComponent<tk2dSprite>().SetSprite("bg");
                GameObject.Find("PizzaShape").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, inc);

            StartCoroutine(changeOpacity(0.1f));
    }

    #endregion


    public void replayBtnPressed()
    {
        Application.LoadLevel(1);
        // The interstitial is requested right after the load call for scene 1.
        adsManager.Instance.showAdmobIntertitial();
    }

    public void eatBtn()
    {
        GameObject.Find("eat").GetComponent<MeshRenderer>().enabled = false;
        startEating = true;
    }

    public void screenshot()
    {
		// Ignores new requests until Update has seen the previous file.
		if(isCaptureStarted==false)
		{
	        isCaptureStarted = true;
			Debug.Log ("inside pic");
	        picCount++;
	        string soc = "ScreenShot" + picCount +".png";
	        // Built from persistentDataPath and the bare file name; this is the path Update polls
	        // for.
	        imageStr = Application.persistentDataPath + "/" + soc;
	        Application.CaptureScreenshot(soc);
	      	if(File.Exists(soc)==false)  
			{
				// Shows a spinner until Update finds the file.
				Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedSmall);
				Handheld.StartActivityIndicator(); 
			}
		}
    }

   

    public void homeBtn()
    {
        Application.LoadLevel(1);
        adsManager.Instance.showAdmobIntertitial();
    }

    public void capimage()
    {
        string path = string.Format("{0:000000}", frameCount);
        Application.CaptureScreenshot("../" + folder + "/" + path + ".png");
        frameCount++;
        // These buttons are hidden here and shown again inside GetScreenshot.
        fbbtn.SetActive(false);
        screenshotBtn.SetActive(false);
        finalSceneEatBtn.SetActive(false);
        replaybtn.SetActive(false);
        Handheld.SetActivityIndicatorStyle(AndroidActivityIndicatorStyle.InversedLarge);
        Handheld.StartActivityIndicator();
        SaveScreenshot(Application.dataPath + "/screen2.png");

    }

    public void SaveScreenshot(string filePath)
    {
        Texture2D tex = GetScreenshot(CaptureMethod.AppCapture_Synch);
        byte[] bytes = tex.EncodeToPNG();
        File.WriteAllBytes(filePath, bytes);

    }
    /// <summary>
    /// Only AppCapture_Synch produces a texture; any other method returns null.
    /// </summary>
    public Texture2D GetScreenshot(CaptureMethod method)
    {
        if (method == CaptureMethod.AppCapture_Synch)
        {
            // Uses the TEMP environment variable. tempFileCount gives each temporary file a fresh
            // name, and the file is deleted after it is loaded.
            string path = System.Environment.GetEnvironmentVariable("TEMP") + "/DonutShop" + tempFileCount + ".png";
            tempFileCount++;
            Application.CaptureScreenshot(path);
            WWW www = new WWW("file://" + path.Replace(Path.DirectorySeparatorChar.ToString(), "/"));
            Texture2D texture = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
            // Spins on the same frame until the load finishes, then copies the image into the
            // texture.
            while (!www.isDone) {}
            www.LoadImageIntoTexture(texture);

            Handheld.StopActivityIndicator(); 
            fbbtn.SetActive(true);
            screenshotBtn.SetActive(true);
            finalSceneEatBtn.SetActive(true);
            replaybtn.SetActive(true);
            StartCoroutine(openfolder());
            File.Delete(path);
            return texture;
        }
        return null;
    }

    private IEnumerator openfolder()
    {
        yield return new WaitForSeconds(2f);
        Application.OpenURL(Application.persistentDataPath);
    }
    /// <summary>
    /// Emits fireworks for one second, with the particle sorting order raised to 800 so they draw
    /// above the scene.
    /// </summary>
    public IEnumerator emitSpark()
    {
        GameObject.Find("SparkSound").GetComponent<AudioSource>().Play();
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = true;
        GameObject.Find("Fireworks").GetComponent<ParticleRenderer>().sortingOrder = 800;
        yield return new WaitForSeconds(1);
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = false;
    }

    /// <summary>
    /// Starts a fresh copy of itself every 2 s while this component runs coroutines.
    /// </summary>
    private IEnumerator particleSys()
    {
        yield return new WaitForSeconds(2f);
        StartCoroutine(particleSys());
    }

    #region chocolate
    private float juiceLevel = 1;
    #endregion
    #region lick

    /// <summary>
    /// Each call lowers juiceLevel by 0.1 from its starting value of 1. Float rounding decides
    /// whether the tenth or eleventh call reaches zero and disables dummyRect.
    /// </summary>
    public void licking()
    {
        juiceLevel -= 0.1f;
        GameObject.Find("JuiceWater").transform.localScale = new Vector3(GameObject.Find("JuiceWater").transform.localScale.x, juiceLevel, 1);
        if (juiceLevel <= 0)
        {
            GameObject.Find("dummyRect").GetComponent<tk2dButton>().enabled = false;

        }
        // Hides every child of bowlItem3 on each call.
        for (int i = 0; i < GameObject.Find("bowlItem3").gameObject.transform.childCount; i++)
        {
            GameObject.Find("bowlItem3").gameObject.transform.GetChild(i).gameObject.SetActive(false);
        }

        // The null check is needed because Find stops returning orange once it has been
        // deactivated.
        if (GameObject.Find("orange") != null)
        {
            GameObject.Find("orange").SetActive(false);
        }
    }
    #endregion



    /// <summary>
    /// Stores 10 under "btn" plus tempSelection, so tempSelection 2 writes "btn2". Only keys btn1
    /// to btn3 control lock icons.
    /// </summary>
    public void unlockItem()
    {
        PlayerPrefs.SetInt("btn" + tempSelection, 10);
        Debug.Log("inside ad calback");
        if (PlayerPrefs.GetInt("btn1") == 10)
        {
            GameObject.Find("LOCK" + 1).GetComponent<MeshRenderer>().enabled = false;

        }
        if (PlayerPrefs.GetInt("btn2") == 10)
        {
            GameObject.Find("LOCK" + 2).GetComponent<MeshRenderer>().enabled = false;

        }
        if (PlayerPrefs.GetInt("btn3") == 10)
        {
            GameObject.Find("LOCK" + 3).GetComponent<MeshRenderer>().enabled = false;

        }
        checklocks();
    }

    private void checklocks()
    {
        // GetInt returns 0 for a missing key, so an item stays locked until its key holds exactly
        // 10.
        if (PlayerPrefs.GetInt("btn1") == 10)
        {
            GameObject.Find("LOCK" + 1).GetComponent<MeshRenderer>().enabled = false;

        }
        if (PlayerPrefs.GetInt("btn2") == 10)
        {
            GameObject.Find("LOCK" + 2).GetComponent<MeshRenderer>().enabled = false;

        }
        if (PlayerPrefs.GetInt("btn3") == 10)
        {
            GameObject.Find("LOCK" + 3).GetComponent<MeshRenderer>().enabled = false;

        }
    }

    #region liquid btn

    /// <summary>
    /// Hides the eat label and enables the dummyRect button.
    /// </summary>
    public void lickBtn(int i)
    {
        GameObject.Find("eat").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("dummyRect").GetComponent<tk2dButton>().enabled = true;
    }

    #endregion
    #endregion
}
