/*
 * Runs a step-by-step cooking scene in which the player drags each object in items, in order, onto
 * the "rect" collider. Start arms items[0] with a Drag component, a pulsing scale and a hint
 * pointer. Update waits for the armed item to overlap "rect" while
 * GameManager.Instance.isSceneThree is true, then strips its dragging, reveals the matching
 * "bowlitem" sprite and advances through updateNextTool. The index count and the flag isCollide
 * are shared by all these paths, and after the last item a lid tween calls finishcooking, which
 * shows the next button. The stove button starts a separate chain of iTween callbacks that ends in
 * enableAll.
 */
using UnityEngine;
using System.Collections;

public class biryani_sc3 : MonoBehaviour {
	AudioSource thisAudio;
	public GameObject[] items;	
	/// <summary>
	/// Index of the armed entry in items; only updateNextTool raises it, and it stops at
	/// items.Length-1.
	/// </summary>
	int count=0;
	/// <summary>
	/// While true, Update skips the overlap test, so one drop is handled once; it is cleared when
	/// the next item is armed, or by enableAll, enableKnife or reset.
	/// </summary>
	bool isCollide=false;
	int TotalItemPieces=7;
	int cuttingItemNo=1;
	public GameObject[] ItemsToCut;
	int CuttingCount=0;
	int arrItem=0;
	int finalItem=10;
	float cameraXvalue=0;
	string cuttingItemStr;
	string strName;
	// Use this for initialization
	void Start () {
		thisAudio=GetComponent<AudioSource>();
		addDrag(items[count]);
		blinking(items[count]);
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled=false;
		GameManager.Instance.isComeFromGameplay=true;	
		
		showPointer(count);
		adsManager.Instance.showAdmobIntertitial();

	}
	
	// Update is called once per frame
	void Update () {
		if(!isCollide && GameManager.Instance.isSceneThree==true){
		// Compares world-space bounds of both box colliders, so the drop registers as soon as any
		// part of the item touches rect.
		if(items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("rect").GetComponent<BoxCollider>().bounds)){
				disablePointer();
				iTween.Stop(items[count]);
				isCollide=true;
				// isCollide was set first, so Update does not read this item's collider again
				// after it is destroyed here.
				removeDrag(items[count]);
				if(count==3){
					GameObject.Find("BOWLITEMS").GetComponent<rotateSomething>().enabled=true;
					StartCoroutine(playanimation(GameObject.Find("bowlitem3")));
				}
				// Both coroutines wait 0.2 s; the bowl object is chosen from count now, but
				// bowlMaterials reads count again for sortingOrder only when it resumes.
				StartCoroutine(updateNextTool(0.2f));
				StartCoroutine(bowlMaterials(GameObject.Find("bowlitem"+count),0.2f));
			}
		}
	}
	/// <summary>
	/// Swaps in nine "foodcolorani" frames and then the final pot sprite, 0.8 s apart, so the
	/// sequence lasts about 8 s.
	/// </summary>
	IEnumerator playanimation(GameObject obj){
				obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (1)");
		yield return new  WaitForSeconds(0.8f);
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (2)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (3)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (4)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (5)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (6)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (7)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (8)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorani (9)");
		yield return new  WaitForSeconds(0.8f);	
		obj.GetComponent<SpriteRenderer>().sprite=Resources.Load<Sprite>("foodcolorinpot_03");
		yield return new  WaitForSeconds(0.8f);	
	}
	/// <summary>
	/// Advances the cutting sequence: with cuttingItemNo 1 it becomes 2, and ItemStr(2) selects
	/// arrItem 1 with 7 pieces.
	/// </summary>
	void reset(){
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
		GameObject.Find("Burst (7)").GetComponent<ParticleSystem>().Play();
		CuttingCount=0;
		isCollide=false;
		cuttingItemNo=cuttingItemNo+1;
		
		Debug.Log("temp value"+cuttingItemNo);
		ItemStr(cuttingItemNo);
	}

	/// <summary>
	/// Hooks onAnimationCompleted so the end of the clip advances to the next tool with no delay.
	/// </summary>
	void startAnimation(GameObject obj){
		obj.GetComponent<MeshRenderer>().enabled=true;	
		obj.GetComponent<tk2dSpriteAnimator>().Play();        
        obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;            
	}

	/// <summary>
	/// After 0.4 s re-enables drop detection and nudges the current cutting item 0.01 along local
	/// x, forcing its z to 0.
	/// </summary>
	IEnumerator enableKnife(){
		yield return new WaitForSeconds(0.4f);
		isCollide=false;
		ItemsToCut[arrItem].transform.localPosition=new Vector3(ItemsToCut[arrItem].transform.localPosition.x+0.01f,ItemsToCut[arrItem].transform.localPosition.y,0);
	}
	public void enableNextTool(){
		StartCoroutine(updateNextTool(0.0f));
	}
	void onAnimationCompleted(tk2dSpriteAnimator obj1 ,tk2dSpriteAnimationClip obj2){
		StartCoroutine(updateNextTool(0.0f));
	}

	/// <summary>
	/// At count 7 no pointer is shown; at count 8 the pointer for step 8 is replaced by the one for
	/// step 7. At 17 or 19 isCollide stays true and the item slides to local x -4.93, so only
	/// enableNextTool or an animation completion moves on.
	/// </summary>
	IEnumerator updateNextTool(float delay){
		yield return new WaitForSeconds(delay);			
		items[count].SetActive(false);
		StartCoroutine(emitSpark());
		// On the last index nothing is armed; the cooking-finish branch runs instead.
		if(count<items.Length-1)
		{
			count++;
			Debug.Log("count"+count);
			addDrag(items[count]);	
			blinking(items[count]);
			if(count!=7 && count!=9){
				showPointer(count);
			}
			
			if(count!=17 && count!=19 ){
				isCollide=false;	
			}else{
				disablePointer();
				iTween.MoveTo(items[count],iTween.Hash("x",-4.93f,"islocal",true));
			}
			if(count==8){
				iTween.MoveTo(items[count],iTween.Hash("x",-2.6f,"islocal",true));
				showPointer(7);
			}
		}else{
			Destroy(GameObject.Find("Smoke Bulk"));
			// The lid drops to y -0.2 with a bounce after a 5 s delay, and iTween then calls
			// finishcooking on this object.
			iTween.MoveTo(GameObject.Find("lid"),iTween.Hash("y",-0.2f,"easeType",iTween.EaseType.easeInOutBounce,"time",1f,"delay",5.0f,"onComplete","finishcooking","oncompletetarget",this.gameObject));
		}
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder=-20;
	}
	IEnumerator finishcooking(){
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("afterpart").GetComponent<ParticleSystem>().Play();
		GameObject.Find("next").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled=true;
		StartCoroutine(emitSpark());		
	}
	/// <summary>
	/// Recentres the item's existing BoxCollider; removeDrag destroys that collider, so this
	/// expects an item that has not been dropped yet.
	/// </summary>
	void addDrag(GameObject obj){
		obj.AddComponent<Drag>();
		obj.GetComponent<BoxCollider>().center=new Vector3(0,0,0);
	}
	void removeDrag(GameObject obj){
		Destroy(obj.GetComponent<Drag>());
		Destroy(obj.GetComponent<BoxCollider>());
	}
	void blinking(GameObject obj1){
		// Loops the scale between its current value and 1.1 every 0.4 s until iTween.Stop is
		// called in Update on drop.
		iTween.ScaleTo(obj1,iTween.Hash("x",1.1f,"y",1.1f,"easeType",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong,"time",.4f));
	}	
	IEnumerator bowlMaterials(GameObject obj,float delay){
		yield return new WaitForSeconds(delay);	
		obj.GetComponent<SpriteRenderer>().enabled=true;	
		// Later steps draw above earlier ones: at count 3 the order is 13.
		obj.GetComponent<SpriteRenderer>().sortingOrder=count+10;	
	}
	public void backBtn(int k){
		thisAudio.Play();
		Application.LoadLevel(3);
	}
	public void nextBtn(int k){
		thisAudio.Play();
		Application.LoadLevel(5);
	}

	/// <summary>
	/// Fireworks emit for 1 s at sorting order 100 so they draw above the scene.
	/// </summary>
	public IEnumerator emitSpark(){
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
		GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit=true;		
		GameObject.Find("Fireworks").GetComponent<ParticleRenderer>().sortingOrder=100;				
		yield return new WaitForSeconds(1f);
		GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit=false;
	}

	/// <summary>
	/// Maps a cutting number to its ItemsToCut index, sprite name prefix and piece count; 8 only
	/// sets isCollide, blocking drops, and other values change nothing.
	/// </summary>
	void ItemStr(int no){
		if(no==1){
			arrItem=0;
			cuttingItemStr="chickencut (";
			TotalItemPieces=14;
		}
		if(no==2){
			arrItem=1;
			cuttingItemStr="carrotcut (";
			TotalItemPieces=7;
		}
		if(no==3){
			arrItem=2;
			cuttingItemStr="celerycut (";
			TotalItemPieces=6;
		}
		if(no==4){
			arrItem=3;
			cuttingItemStr="cabagecut (";
			TotalItemPieces=7;
		}
		if(no==5){
			arrItem=4;
			cuttingItemStr="coriander_";
			TotalItemPieces=2;
		}
		if(no==6){
			arrItem=5;
			cuttingItemStr="garliccut (";
			TotalItemPieces=4;
		}
		if(no==7){
			arrItem=6;
			cuttingItemStr="oioncut (";
			TotalItemPieces=6;
			finalItem=11;
		}
		if(no==8){
			isCollide=true;
		}
	}

	/// <summary>
	/// Removes the first hint pointer and turns the switch off, then slides the oil bottle to local
	/// x 1.71 over 2.2 s after 3.4 s, calling startPouringOil.
	/// </summary>
	public void OnbuttonStove(int i){
		Destroy(GameObject.Find("Pointer (1)"));
		GameObject.Find("ON btn").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("ON").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("Off").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("Smoke Bulk").GetComponent<ParticleSystem>().Play();
		iTween.MoveTo(GameObject.Find("Oilbottle"),iTween.Hash("x",1.71f,"easeType","linear","time",2.2f,"delay",3.4f,"islocal",true,"onComplete","startPouringOil","oncompletetarget",transform.gameObject));
	}

	IEnumerator startPouringOil(){
		yield return new WaitForSeconds(1.0f);
		GameObject.Find("Oilbottle").GetComponent<SpriteRenderer>().enabled=true;
		GameObject.Find("Oilbottle").transform.GetChild(0).GetComponent<ParticleSystem>().Play();
		// Grows the oil in the pan to full size over 4.2 s, then finishedPouring hides the bottle,
		// stops its stream and slides MakingItems in, ending in enableAll.
		iTween.ScaleTo(GameObject.Find("oilinpan"),iTween.Hash("x",1f,"y",1f,"easeType","linear","time",4.2f,"delay",1.0f,"onComplete","finishedPouring","oncompletetarget",this.gameObject));
		
	}
	void finishedPouring(){
		GameObject.Find("Oilbottle").GetComponent<SpriteRenderer>().enabled=false;
		GameObject.Find("Oilbottle").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
		iTween.MoveTo(GameObject.Find("MakingItems"),iTween.Hash("x",6.13f,"easeType","linear","time",1.2f,"delay",1.0f,"islocal",true,"onComplete","enableAll","oncompletetarget",transform.gameObject));
	}
	
	/// <summary>
	/// Arms items[count] the same way Start does, once the stove sequence has finished.
	/// </summary>
	void enableAll(){
		showPointer(count);
		isCollide=false;
		addDrag(items[count]);	
		blinking(items[count]);		
	}

	public void disablePointer(){
		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled=false;
	}
	/// <summary>
	/// Shows the pointer at the start point with z 10 and loops it to the end point every 1.2 s
	/// after a 0.4 s delay.
	/// </summary>
	public void CallPointer(float startx,float starty,float endX,float endy){
		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled=true;
		GameObject.Find("Pointer").transform.localPosition=new Vector3(startx,starty,10);
		iTween.MoveTo(GameObject.Find("Pointer"),iTween.Hash("x",endX,"y",endy,"easeType","linear","time",1.2f,"delay",.4f,"loopType",iTween.LoopType.loop,"onComplete","","oncompletetarget",transform.gameObject));
	}
	/// <summary>
	/// Every case moves toward the same target (12.40883, -0.9333242) and only the start differs; a
	/// k outside 0 to 8 just stops the pointer where it is.
	/// </summary>
	void showPointer(int k){
		Debug.Log("k value"+k);
		iTween.Stop(GameObject.Find("Pointer"));
		if(k==0){
			CallPointer(9.163095f,0.1635718f,12.40883f,-0.9333242f);
		}else if(k==1){
			CallPointer(15.91323f,0.4596304f,12.40883f,-0.9333242f);
		}else if(k==2){
			CallPointer(9.163095f,0.1635718f,12.40883f,-0.9333242f);
		}else if(k==3){
			CallPointer(16.59416f,-1.523961f,12.40883f,-0.9333242f);
		}else if(k==4){
			CallPointer(16.41653f,-2.589771f,12.40883f,-0.9333242f);
		}else if(k==5){
			CallPointer(15.16371f,-2.325193f,12.40883f,-0.9333242f);
		}else if(k==6){
			CallPointer(8.770661f,-1.579816f,12.40883f,-0.9333242f);
		}else if(k==7){
			CallPointer(9.802722f,-2.267856f,12.40883f,-0.9333242f);
		}else if(k==8){
			CallPointer(16.07539f,0.5056255f,12.40883f,-0.9333242f);
		}
	}

	void sceneSwitcher(float i){
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",i,"easeType",iTween.EaseType.easeInCirc,"time",1f,"delay",0.1f));
	}

	/// <summary>
	/// Sets isSceneThree so Update begins checking drops, then picks the camera x from
	/// SelectedScene: 22 and 11 pan to 3.3, 23 to 12.9, 13 to 22.42 with the flag cleared again,
	/// and 12 loads level 4.
	/// </summary>
	void SceneFunc(){
		GameObject.Find("item7").GetComponent<MeshRenderer>().enabled=true;
		GameManager.Instance.isSceneThree=true;
		if(GameManager.Instance.SelectedScene==22)
		{
			sceneSwitcher(3.3f);
		}
		if(GameManager.Instance.SelectedScene==23){
			sceneSwitcher(12.9f);
		}if(GameManager.Instance.SelectedScene==11){
			sceneSwitcher(3.3f);
			GameObject.Find("item7").GetComponent<MeshRenderer>().enabled=false;
		}if(GameManager.Instance.SelectedScene==12){
			Application.LoadLevel(4);
		}if(GameManager.Instance.SelectedScene==13){
			Debug.Log("clcked");
			showPointer(7);
			GameManager.Instance.isSceneThree=false;
			sceneSwitcher(22.42f);
		}
	}

}
