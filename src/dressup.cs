/*
 * Runs a dress-up scene. Start slides the selection bars into view. btnPress picks one of six item
 * categories by number, moves that panel out and back, stores the category in selectionName and
 * sets the scroller length. onItemClick then uses selectionName to decide which sprite object the
 * clicked item's number applies to. In each category, item numbers 11 to 30 load scene 6 unless
 * the matching PlayerPrefsX unlock flag is set, and itemsLockingCheck hides the lock icons for
 * unlocked ranges. backBtn and finalFunc switch to the finishing view, which changes backgrounds,
 * loads scenes and shows ads.
 */
using UnityEngine;
using System.Collections;

public class dressup : MonoBehaviour {

	/// <summary>
	/// Category panels, where index i answers to button number i+1 in btnPress; indices 0 to 5 map
	/// to the category names set there.
	/// </summary>
	public GameObject[] items;
	/// <summary>
	/// Category string that onItemClick compares against; Start sets it to "Hairs" and btnPress
	/// replaces it.
	/// </summary>
	string selectionName;
	public GameObject scroller;
	/// <summary>
	/// Set when a sparkle burst starts and cleared 1.2 seconds later by enableParticleFlag, so
	/// clicks during a burst do not start another.
	/// </summary>
	bool isParticlePlayed;
	public GameObject finalBtns;
	/// <summary>
	/// Backgrounds for finalFunc(1); Random.Range(0,5) returns 0 to 4, so at least five entries are
	/// needed.
	/// </summary>
	public Sprite[] spr;
	// Use this for initialization
	void Start () {
		GameObject.Find ("wtr").GetComponent<ParticleRenderer> ().sortingOrder = 2;
		selectionName = "Hairs";
		GameManager.Instance.sceneNoTemp = 5;
		Preferences.Instance.LevelUnlock = 2;
		showbars ();
		// An ad is shown only while the UNLOCK_REMOVEADS flag is false.
		if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")) 
        {
            adsManager.Instance.showAppLovin();
        }
	}
	void showbars()
	{
		// Each bar moves in local space; the empty onComplete means no callback runs when the
		// tween ends.
		iTween.MoveTo ( GameObject.Find ("girlsSelection"),iTween.Hash("y",0.2500001f,"time",1.0f,"islocal",true,"easeType", iTween.EaseType.linear,"onComplete", "",
		                                                               "oncompletetarget",gameObject));	
		iTween.MoveTo ( GameObject.Find  ("~1 - Manual Scrollable Area"),iTween.Hash("y",2.11f,"time",1.0f,"islocal",true,"easeType", iTween.EaseType.linear,"onComplete", "",
		                                                                            "oncompletetarget",gameObject));	
		iTween.MoveTo (GameObject.Find ("ButtonsBar"),iTween.Hash("x",-0.1499996f, "time",1.5f,"islocal",true,"easeType", iTween.EaseType.linear,"onComplete", "",
		                                                          "oncompletetarget",gameObject));		
		
	}
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// k is 1-based: k = 3 activates items[2], sets selectionName to "GirlShirts" and the content
	/// length to 76.54943, while every other panel is reset and hidden.
	/// </summary>
	public void btnPress(int k)
	{
		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource>().Play();
		for(int i =0;i<items.Length;i++)
		{	if(i+1==k)
			{	Debug.Log("number"+i);
                items[i].SetActive(true);
				// The panel moves to x = -20.38, then reverseFunc receives i and moves it back to
				// x = 0, giving an out-and-back motion.
				iTween.MoveTo(items[i],iTween.Hash("x",-20.38f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","reverseFunc",
				                                   "onCompleteParams",i,"oncompletetarget",gameObject));
				Debug.Log("value"+i);
				if(i==0)
				{
					selectionName = "Hairs";
					lengtha(28.37925f);
				}
				if(i==1)
				{
					selectionName = "pants";
					lengtha(29.69346f);
				}
				if(i==2)
				{
					selectionName = "GirlShirts";
					lengtha(76.54943f);
				}
				if(i==3)
				{
					selectionName = "veil";
					lengtha(63.08663f);
				}
				if(i==4)
				{
					selectionName ="shoes";
					lengtha(26.16251f);
				}
				if(i==5)
				{
					selectionName ="suitcase";
					lengtha(27.32993f);
				}
			}
			else 
			{
				// A hidden panel is left at x = 0 and z = 0, keeping its y, so it starts from its
				// rest position when shown again.
				items[i].transform.localPosition = new Vector3(0,items[i].transform.localPosition.y,0f);
				items[i].SetActive(false);
			}
		}
        // Runs after the chosen panel is activated, because GameObject.Find only finds active
        // objects and the lock icons on that panel must be reachable.
        itemsLockingCheck();
	}
	void reverseFunc(int k)
	{
		
		iTween.MoveTo(items[k],iTween.Hash("x",0f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.linear,"oncompletetarget",gameObject));
	}
	public void onItemClick(tk2dUIItem k)
	{	
		if(!GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().isPlaying)
		{
			GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
			GameManager.Instance.playRandomSound();
		}
		int i = 0;
		// The clicked item's GameObject name carries its number; a name that fails to parse leaves
		// i at 0, giving sprite names such as "hairstyle (0)".
		int.TryParse(k.name,out i);
		
		Debug.Log("onitemclick"+i);
		if(selectionName=="Hairs")
		{
            // Items 11 to 30 are gated: with the flag false, i = 12 loads scene 6 instead of
            // changing the sprite, while i = 5 sets "hairstyle (5)".
            if (i >= 11 && i <= 30 && !PlayerPrefsX.GetBool("UNLOCK_HAIRSYLES"))
            {
                Application.LoadLevel(6);
            }
            else
            {
                GameObject.Find("hairs").GetComponent<tk2dSprite>().SetSprite("hairstyle (" + i + ")");
            }
		}
		else if(selectionName =="pants")
		{
            // The home and prev buttons are made visible and clickable on any click in this
            // category, locked or not.
            GameObject.Find("home").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("home").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("prev").GetComponent<MeshRenderer>().enabled = true;
            GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
            // This category, veil, shoes and suitcase all check UNLOCK_ACCESSORIES; only
            // GirlShirts checks UNLOCK_DRESSES.
            if (i >= 11 && i <= 30 && !PlayerPrefsX.GetBool("UNLOCK_ACCESSORIES"))
            {
                Application.LoadLevel(6);
			}
            else
            {
                GameObject.Find("shoes").GetComponent<tk2dSprite>().SetSprite("shoes (" + i + ")");
                GameObject.Find("shoes").GetComponent<MeshRenderer>().enabled = true;
            }
		}
		else if(selectionName == "GirlShirts")
		{
            if (i >= 11 && i <= 30 && !PlayerPrefsX.GetBool("UNLOCK_DRESSES"))
            {
                Application.LoadLevel(6);
			}
            else
            {
                GameObject.Find("Shirt").GetComponent<tk2dSprite>().SetSprite("dress (" + i + ")");
                GameObject.Find("Shirt").GetComponent<MeshRenderer>().enabled = true;
            }
		}
		else if(selectionName == "veil")
		{
            if (i >= 11 && i <= 30 && !PlayerPrefsX.GetBool("UNLOCK_ACCESSORIES"))
            {
                Application.LoadLevel(6);
            }
            else
            {
                GameObject.Find("Lockets").GetComponent<tk2dSprite>().SetSprite("jewellry (" + i + ")");
                GameObject.Find("Lockets").GetComponent<MeshRenderer>().enabled = true;
            }
		}
		else if(selectionName =="shoes")
		{
            if (i >= 11 && i <= 30 && !PlayerPrefsX.GetBool("UNLOCK_ACCESSORIES"))
            {
                Application.LoadLevel(6);
            }
            else
            {
                GameObject.Find("headBand").GetComponent<tk2dSprite>().SetSprite("headacesorry (" + i + ")");
                GameObject.Find("headBand").GetComponent<MeshRenderer>().enabled = true;
            }
		}
		else if(selectionName =="suitcase")
		{
            if (i >= 11 && i <= 30 && !PlayerPrefsX.GetBool("UNLOCK_ACCESSORIES"))
            {
                Application.LoadLevel(6);
            }
            else
            {
                GameObject.Find("suitCase").GetComponent<tk2dSprite>().SetSprite("suitcase (" + i + ")");
                GameObject.Find("suitCase").GetComponent<MeshRenderer>().enabled = true;
            }
		}
		// A burst starts on the first click, and a new one can start only after enableParticleFlag
		// clears the flag.
		if(!isParticlePlayed)
		{
			emitSpark();
			isParticlePlayed = true;
		}
		
	}
	/// <summary>
	/// Sets how far the scroll area's content extends, using the per-category length passed by
	/// btnPress.
	/// </summary>
	void lengtha(float y)
	{
		scroller.GetComponent<tk2dUIScrollableArea>().ContentLength = y;
	}
	void emitSpark()
	{
		StartCoroutine(enableParticleFlag());
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = true;
		// A sorting order of 100 draws the fireworks above everything else in the scene; wtr uses
		// 2.
		GameObject.Find ("Fireworks").GetComponent<ParticleRenderer> ().sortingOrder = 100;
	}
	IEnumerator enableParticleFlag()
	{
		// Emission stops after 1.2 seconds, and clearing the flag lets the next item click start a
		// new burst.
		yield return new WaitForSeconds(1.2f);
        GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = false;
		isParticlePlayed = false;
	}
	/// <summary>
	/// i selects the girl's sprite set: i = 2 uses "g2_03" and "defaultg2_03". The headBand, shoes,
	/// Shirt and Lockets overlays are hidden.
	/// </summary>
	public void girlsSelection(int i)
	{
		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource>().Play();
		GameObject.Find ("girl").GetComponent<tk2dSprite>().SetSprite("g"+i+"_03");
		GameObject.Find ("hairs").GetComponent<tk2dSprite>().SetSprite("defaultg"+i+"_03");
		GameObject.Find ("headBand").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("shoes").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("Shirt").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find ("Lockets").GetComponent<MeshRenderer>().enabled = false;
	}
	public void backBtn()
	{
		GameObject.Find ("wtr").GetComponent<ParticleRenderer> ().sortingOrder = 2;
		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource>().Play();
		// After these objects are deactivated, later GameObject.Find calls for them return null,
		// so the editing bars cannot be reached again by name in this scene.
		GameObject.Find ("ButtonsBar").SetActive(false);
		GameObject.Find("girlsSelection").SetActive(false);
		GameObject.Find("~1 - Manual Scrollable Area").SetActive(false);
		GameObject.Find("prev").SetActive(false);
		GameObject.Find("home").SetActive(false);
		GameObject.Find("ball1").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find ("ball2").GetComponent<MeshRenderer>().enabled = true;
		finalBtns.SetActive (true);
        if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")) 
        {
            adsManager.Instance.showAppLovin();
        }
	}
	
	public void backbtnPress()
	{
		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource>().Play();
		// Returns to scene 2; homeBtn does the same for scene 1.
		Application.LoadLevel(2);
	}

    /// <summary>
    /// Each unlock flag hides the lock icons numbered 11 to 30 for its categories, and
    /// UNLOCK_DRESSES covers the bagLock icons. Names that Find cannot locate, because they are
    /// inactive or absent, are skipped by the null checks.
    /// </summary>
    void itemsLockingCheck()
    {
        if (PlayerPrefsX.GetBool("UNLOCK_DRESSES"))
        {
            for (int i = 11; i <= 30; i++)
            {
                if (GameObject.Find("bagLock" + i) != null)
                {
                    GameObject.Find("bagLock" + i).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
        if (PlayerPrefsX.GetBool("UNLOCK_ACCESSORIES"))
        {
            for (int i = 11; i <= 30; i++)
            {
                if (GameObject.Find("glassesLock" + i) != null)
                {
                    GameObject.Find("glassesLock" + i).GetComponent<MeshRenderer>().enabled = false;
                }
                if (GameObject.Find("shoeLock" + i) != null)
                {
                    GameObject.Find("shoeLock" + i).GetComponent<MeshRenderer>().enabled = false;
                }
                if (GameObject.Find("suitLock" + i) != null)
                {
                    GameObject.Find("suitLock" + i).GetComponent<MeshRenderer>().enabled = false;
                }
            }
           
        }
        if (PlayerPrefsX.GetBool("UNLOCK_HAIRSYLES"))
        {
            for (int i = 11; i <= 30; i++)
            {
                if (GameObject.Find("hairLock" + i) != null)
                {
                    GameObject.Find("hairLock" + i).GetComponent<MeshRenderer>().enabled = false;
                }
            }
        }
    }
	public void homeBtn()
	{
		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource>().Play();
		Application.LoadLevel(1);
	}
	/// <summary>
	/// i picks the action: 1 sets a random background, 2 and 3 load scenes 2 and 1 with an
	/// interstitial ad unless ads are removed, and 4 opens an external page. Any other value only
	/// plays the click sound.
	/// </summary>
	public void finalFunc(int i)
	{
		GameObject.Find ("Dialogue Selection").GetComponent<AudioSource> ().Play ();

		if (i == 1) {
			int j = Random.Range(0,5);
            GameObject.Find("bgSprRend (1)").GetComponent<SpriteRenderer>().sprite = spr[j];
		}
		if (i == 2)
        {
            Application.LoadLevel(2);
            if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
            {
                adsManager.Instance.showAdmobIntertitial();
            }

		}
		if (i == 3)
        {
            Application.LoadLevel(1);
            if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
            {
                adsManager.Instance.showAdmobIntertitial();
            }
		}
		if (i == 4)
        {
            
			// open specific link
			Application.OpenURL("https://www.facebook.com/examplestudiopage/");
		}
		
	}
	
}
