/*
 * Drives a makeup dress-up screen. Start slides the screen items in, and showbars then brings in
 * the category bar and the girl picker. btnPress opens one category panel and sets selectionName
 * and the scroll length. onItemClick then turns the tapped item's numeric name into a sprite on
 * the girl, and items 11 to 30 load scene index 6 when their unlock flag is off. girlsSelection
 * swaps the base girl and resets hair and lips. backBtn hides the editing interface and shows the
 * final buttons that finalFunc handles.
 */
using UnityEngine;
using System.Collections;
public class makeup : MonoBehaviour {
/// <summary>
/// Category panels, where items[i] belongs to button number k = i + 1.
/// </summary>
public GameObject[] items;
/// <summary>
/// Routes onItemClick; Start sets it to "Hairs", so taps before any category is chosen change the
/// hair.
/// </summary>
string selectionName;
public GameObject scroller;
/// <summary>
/// Part of every lip sprite name, so lip choices follow the chosen girl.
/// </summary>
int girlSelected = 1;
/// <summary>
/// Limits the sparkle effect to one burst per two-second window.
/// </summary>
bool isParticlePlayed;
public Sprite[] spr;
public GameObject finalBtns;

	// Use this for initialization
	void Start () {
        GameObject.Find("wtr").GetComponent<ParticleRenderer>().sortingOrder = 2;
        selectionName = "Hairs";
        GameManager.Instance.sceneNoTemp = 4;
        Preferences.Instance.LevelUnlock = 2;
        // showbars is this tween's completion callback, so the bars appear only after the screen
        // items finish sliding.
        iTween.MoveTo(GameObject.Find("ScreenItems"),iTween.Hash("x",-0.9037924f,"time",2f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","showbars","oncompletetarget",transform.gameObject));
        if(!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")){
            adsManager.Instance.showAdmobIntertitial();
        }
	}

	public void backbtnPress(){
		Application.LoadLevel(2);
	}
	
	// Update is called once per frame
	void Update () {

	}
	void showbars(){
	iTween.MoveTo(GameObject.Find("ButtonsBar"),iTween.Hash("y",0.2500001f,"time",1.2f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","","oncompletetarget",transform.gameObject));
iTween.MoveTo(GameObject.Find("girlsSelection"),iTween.Hash("y",0.62f,"time",1.2f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","","oncompletetarget",transform.gameObject));
}


	/// <summary>
	/// For example, k = 3 activates items[2], selects "maskara" and sets the longer scroll length
	/// of 41, while every other panel is put back at the origin and hidden.
	/// </summary>
	public void btnPress(int k){
                
        GameObject.Find("Dialogue Selection").GetComponent<AudioSource>().Play();
    for(int i = 0; i < items.Length; i++)
    {
        
        if(i+1 == k)
        {
            items[i].SetActive(true);
            // The panel slides out to x -20.38, and reverseFunc receives the index i through
            // onCompleteParams and slides it back to x 0.
            iTween.MoveTo(items[i],iTween.Hash("x",-20.38f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.linear,"onComplete","reverseFunc","onCompleteParams",i,"oncompletetarget",transform.gameObject));
            
           
            Debug.Log("value" + i);
            if(i == 0) {
           			 
            selectionName = "Hairs";
            lengthb();
            }
			 if(i == 1) {
           			 
            selectionName = "eyeShade";
            lengthb();
            }
			if(i == 2) {
           			 
            selectionName = "maskara";
            lengtha();
            }
			if(i == 3) {
           			 
            selectionName = "lipgirl";
            lengthb();
            }
			 if(i == 4) {
           			 
            selectionName = "blushon";
            lengthb();
            }
        }else{
        	 items[i].transform.localPosition = new Vector3(0,0,0);
        	 items[i].SetActive(false);
        }
    }
    // Runs after the chosen panel is activated, because GameObject.Find only returns active
    // objects and the lock icons in hidden panels cannot be reached.
    itemsLockingCheck(); 
    }
    void reverseFunc(int k){
         iTween.MoveTo(items[k],iTween.Hash("x",0f,"time",1.0f,"islocal",true,"easeType",iTween.EaseType.linear,"oncompletetarget",transform.gameObject));
    }
	public void onItemClick(tk2dUIItem k){
        
        // The sparkle sound plays only when it is not already playing, so rapid taps do not stack
        // it.
        if(!GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().isPlaying)
		{
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
        GameManager.Instance.playRandomSound();
		}
		int hopID;
		// A name that is not a number leaves hopID at 0, which is outside the 11 to 30 locked
		// range. For example, "15" under Hairs with UNLOCK_HAIRSYLES off loads scene 6.
		int.TryParse(k.name, out hopID);
		Debug.Log("onitemclick" + hopID);
		if(selectionName == "Hairs"){
			if(hopID >= 11 && hopID <=30 && !PlayerPrefsX.GetBool("UNLOCK_HAIRSYLES")){
			  
				Application.LoadLevel(6);
					 }
			else{
			// hopID 7 gives sprite "7_03".
			GameObject.Find("hairs").GetComponent<tk2dSprite>().SetSprite(hopID + "_03");
			GameObject.Find("hairs").transform.localScale = new Vector3(1.5f,1.478f,1f);
			}
		}else if(selectionName == "eyeShade"){
			
			if(hopID >= 11 && hopID <=30 && !PlayerPrefsX.GetBool("UNLOCK_MAKEUP")){
			  
				Application.LoadLevel(6);
			
			}else{	
			GameObject.Find("eyeShade").GetComponent<tk2dSprite>().SetSprite("eyeshades ("+hopID+")");
			GameObject.Find("eyeShade").GetComponent<MeshRenderer>().enabled = true;
			}
	}else if(selectionName == "lipgirl"){
			
			if(hopID >= 11 && hopID <=30 && !PlayerPrefsX.GetBool("UNLOCK_MAKEUP")){
				
				Application.LoadLevel(6);
					 }else{
			// girlSelected 2 and hopID 5 give "lipgirl2 (5)".
			GameObject.Find("lips").GetComponent<tk2dSprite>().SetSprite("lipgirl"+ girlSelected + " ("+ hopID  +")");
			GameObject.Find("lips").GetComponent<MeshRenderer>().enabled = true;}
		}else if(selectionName == "blushon"){
			// The home and prev buttons appear on any blush tap, before the lock check runs.
			GameObject.Find("home").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("home").GetComponent<tk2dButton>().enabled = true;
			GameObject.Find("prev").GetComponent<MeshRenderer>().enabled = true;
			GameObject.Find("prev").GetComponent<tk2dButton>().enabled = true;
			if(hopID >= 11 && hopID <=30 && !PlayerPrefsX.GetBool("UNLOCK_MAKEUP")){
				
				Application.LoadLevel(6);
					 }else{
			GameObject.Find("blushon").GetComponent<tk2dSprite>().SetSprite("blushon ("+ hopID  +")");
			GameObject.Find("blushon").GetComponent<MeshRenderer>().enabled = true;}
		}else if(selectionName == "maskara"){
			if(hopID >= 11 && hopID <=30 && !PlayerPrefsX.GetBool("UNLOCK_MAKEUP")){
				
				Application.LoadLevel(6);
					 }else{
			GameObject.Find("maskara").GetComponent<tk2dSprite>().SetSprite("maskara ("+hopID+")");
			GameObject.Find("maskara").GetComponent<MeshRenderer>().enabled = true;}
		}
		if(!isParticlePlayed){
		emitSpark();
		isParticlePlayed = true;
		}
	}
	void lengtha(){
	scroller.GetComponent<tk2dUIScrollableArea>().ContentLength = 41f;
	}
	void lengthb(){
		scroller.GetComponent<tk2dUIScrollableArea>().ContentLength = 26.49462f;
	}
	void emitSpark(){
	// The integer Random.Range excludes its upper bound, so one of the first three children of
	// Sparks plays.
	int i = Random.Range(0,3);
	GameObject.Find("Sparks").gameObject.transform.GetChild(i).GetComponent<ParticleSystem>().Play();
	StartCoroutine(enableParticleFlag());
	}
	IEnumerator enableParticleFlag(){
		yield return new WaitForSeconds(2.0f);
		isParticlePlayed = false;
	}
	public void girlsSelection(int i){
        GameObject.Find("Dialogue Selection").GetComponent<AudioSource>().Play();
       girlSelected = i;
		GameObject.Find("girl").GetComponent<tk2dSprite>().SetSprite("girl" + i);
		// Resets the hair to this girl's default at scale 2, while chosen hair styles use 1.5 by
		// 1.478.
		GameObject.Find("hairs").GetComponent<tk2dSprite>().SetSprite("g"+i+"default_03 (1)");
		GameObject.Find("hairs").transform.localScale = new Vector3(2f,2f,2f);
		GameObject.Find("lips").GetComponent<tk2dSprite>().SetSprite("defaultlipgirl"+i);
	}
	public void backBtn(){
        GameObject.Find("Dialogue Selection").GetComponent<AudioSource>().Play();
		// Each object is found while still active, and once deactivated it can no longer be found
		// by GameObject.Find.
		GameObject.Find("ButtonsBar").SetActive(false);
		GameObject.Find("girlsSelection").SetActive(false);
		GameObject.Find("~1 - Manual Scrollable Area").SetActive(false);
		GameObject.Find("prev").SetActive(false);
        GameObject.Find("home").SetActive(false);
		GameObject.Find("ball1").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("ball2").GetComponent<MeshRenderer>().enabled = true;
		finalBtns.SetActive(true);
		if(!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")){
			adsManager.Instance.showAppLovin();
		}
	}
	/// <summary>
	/// For ids 11 to 30, hides the lock icons of each unlocked group; a name that Find does not
	/// return is skipped by the implicit bool test.
	/// </summary>
	void itemsLockingCheck(){
		if(PlayerPrefsX.GetBool("UNLOCK_MAKEUP")){
			
			for(int i = 11;i <= 30; i++){
		if(	GameObject.Find("eyeShadeLock" + i)){
		GameObject.Find("eyeShadeLock" + i).GetComponent<MeshRenderer>().enabled = false;}
		
		if( GameObject.Find("maskraLock" + i))
		GameObject.Find("maskraLock" + i).GetComponent<MeshRenderer>().enabled = false;
		
		if(GameObject.Find("lipsticklock" + i))
		GameObject.Find("lipsticklock" + i).GetComponent<MeshRenderer>().enabled = false;
			
		if(GameObject.Find("blushLock" + i))
		GameObject.Find("blushLock" + i).GetComponent<MeshRenderer>().enabled = false;	
		}
	}
	if(PlayerPrefsX.GetBool("UNLOCK_HAIRSYLES")){
		for(int i = 11;i <= 30; i++){
		if(GameObject.Find("hairLock" + i))
		GameObject.Find("hairLock" + i).GetComponent<MeshRenderer>().enabled = false;
			}
	}
		
	}
	public void homeBtn(){
        
        Application.LoadLevel(5);
    
	}
	/// <summary>
	/// Value 1 picks a random background from spr indices 0 to 4, so spr needs at least five
	/// entries. Values 2 and 3 load scenes 2 and 1 and request an ad, and value 4 opens an external
	/// page.
	/// </summary>
	public void finalFunc(int i){
        GameObject.Find("Dialogue Selection").GetComponent<AudioSource>().Play();
		if(i == 1){
			int rand = Random.Range(0,5);
			GameObject.Find("bgSprRend (1)").GetComponent<SpriteRenderer>().sprite = spr[rand];
		}
		if(i == 2){
                
			 Application.LoadLevel(2);
			 if(!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")){
			 adsManager.Instance.showAppLovin();
			 }
                

			} 
		if(i == 3){
                
			 Application.LoadLevel(1);
			 if(!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS")){
			 adsManager.Instance.showAppLovin();
			 }
                
            }
		if(i == 4){
            Application.OpenURL("https://www.facebook.com/examplestudiopage/");
        }
	}
}
