/*
 * Runs a drag-and-drop cooking step driven by iTween callbacks and a per-frame overlap check.
 * Pressing the stove button chains OnbuttonStove, startPouringOil, finishedPouring and enableAll
 * through iTween onComplete names, and enableAll makes items[count] draggable. Each frame, Update
 * tests whether that item's collider overlaps the object named rect; a hit removes the item's
 * drag, reveals the matching bowlitem sprite and, through updateNextTool, moves count on to the
 * next item. The shared isCollide flag gates that test: it is true while no item should be checked
 * and false while the current item waits to be dropped.
 */
using System.Collections;
using UnityEngine;

public class biryani_sc1 : MonoBehaviour
{
	private void Start()
	{
		// Starting with isCollide true keeps Update from testing items until the stove sequence
		// reaches enableAll.
		this.isCollide = true;
		this.thisAudio = base.GetComponent<AudioSource>();
		GameObject.Find("next").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("next").GetComponent<MeshRenderer>().enabled = false;
		GameManager.Instance.isComeFromGameplay = true;
		adsManager.Instance.showAdmobIntertitial();
	}

	private void Update()
	{
		// isSceneThree must also be true, and only SceneFunc sets it here, so drops are ignored
		// until that has run.
		if (!this.isCollide && GameManager.Instance.isSceneThree && this.items[this.count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("rect").GetComponent<BoxCollider>().bounds))
		{
			this.disablePointer();
			iTween.Stop(this.items[this.count]);
			// Setting isCollide before the collider is destroyed stops later frames from reading
			// the removed BoxCollider of items[count].
			this.isCollide = true;
			this.removeDrag(this.items[this.count]);
			base.StartCoroutine(this.updateNextTool(0.2f));
			// The bowl object is chosen from count at the moment of the hit, while bowlMaterials
			// reads count again for its sort order after the delay.
			base.StartCoroutine(this.bowlMaterials(GameObject.Find("bowlitem" + this.count), 0.2f));
		}
	}

	private void reset()
	{
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
		GameObject.Find("Burst (7)").GetComponent<ParticleSystem>().Play();
		// Starts the next cutting item: it clears the piece count, re-enables checks and moves
		// cuttingItemNo on. Because cuttingItemNo starts at 1, the first reset selects item 2.
		this.CuttingCount = 0;
		this.isCollide = false;
		this.cuttingItemNo++;
		Debug.Log("temp value" + this.cuttingItemNo);
		this.ItemStr(this.cuttingItemNo);
	}

	private void startAnimation(GameObject obj)
	{
		obj.GetComponent<MeshRenderer>().enabled = true;
		obj.GetComponent<tk2dSpriteAnimator>().Play();
		// Assigning with = replaces any earlier completion handler, so only this script advances
		// when the clip ends.
		obj.GetComponent<tk2dSpriteAnimator>().AnimationCompleted = this.onAnimationCompleted;
	}

	private IEnumerator enableKnife()
	{
		yield return new WaitForSeconds(0.4f);
		this.isCollide = false;
		// Nudges the current cut item 0.01 to the right in local x and sets its z to 0.
		this.ItemsToCut[this.arrItem].transform.localPosition = new Vector3(this.ItemsToCut[this.arrItem].transform.localPosition.x + 0.01f, this.ItemsToCut[this.arrItem].transform.localPosition.y, 0f);
	}

	public void enableNextTool()
	{
		// Advances at once, with no delay and without the overlap check.
		base.StartCoroutine(this.updateNextTool(0f));
	}

	private void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
	{
		base.StartCoroutine(this.updateNextTool(0f));
	}

	private IEnumerator updateNextTool(float delay)
	{
		yield return new WaitForSeconds(delay);
		// The finished item is deactivated even on the last call, when count no longer advances.
		this.items[this.count].SetActive(false);
		base.StartCoroutine(this.emitSpark());
		if (this.count + 1 < this.items.Length)
		{
			this.count++;
			Debug.Log("count" + this.count);
			this.addDrag(this.items[this.count]);
			this.blinking(this.items[this.count]);
			// Items 7 and 9 get no pointer and keep isCollide true, so they are slid to local x
			// -4.93 and wait for another call, such as enableNextTool, to move on.
			if (this.count != 7 && this.count != 9)
			{
				// For count 8, showPointer(8) only stops the pointer tween, and the block below
				// then uses path 7. Example: the drop of item 7 leaves count 8, checks on, the
				// item at x -2.6 and the pointer on path 7.
				this.showPointer(this.count);
			}
			if (this.count != 7 && this.count != 9)
			{
				this.isCollide = false;
			}
			else
			{
				this.disablePointer();
				iTween.MoveTo(this.items[this.count], iTween.Hash("x", -4.93f, "islocal", true));
			}
			if (this.count == 8)
			{
				iTween.MoveTo(this.items[this.count], iTween.Hash("x", -2.6f, "islocal", true));
				this.showPointer(7);
			}
		}
		// This runs after every advance, on the last item as well.
		GameObject.Find("saltParticle").GetComponent<ParticleSystemRenderer>().sortingOrder = -20;
	}

	private void addDrag(GameObject obj)
	{
		obj.AddComponent<Drag>();
		// The collider is centred on the item's local origin when dragging starts.
		obj.GetComponent<BoxCollider>().center = new Vector3(0f, 0f, 0f);
	}

	private void removeDrag(GameObject obj)
	{
		UnityEngine.Object.Destroy(obj.GetComponent<Drag>());
		// With the BoxCollider gone, the item can no longer trigger the overlap check in Update.
		UnityEngine.Object.Destroy(obj.GetComponent<BoxCollider>());
	}

	private void blinking(GameObject obj1)
	{
		// The 0.4-second ping-pong loop lasts until Update stops tweens on the item at the drop.
		iTween.ScaleTo(obj1, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", 0.4f));
	}

	private IEnumerator bowlMaterials(GameObject obj, float delay)
	{
		yield return new WaitForSeconds(delay);
		obj.GetComponent<SpriteRenderer>().enabled = true;
		// Each later bowl item gets a higher order (count plus 10), so it draws above earlier
		// ones.
		obj.GetComponent<SpriteRenderer>().sortingOrder = this.count + 10;
	}

	public void backBtn(int k)
	{
		this.thisAudio.Play();
		Application.LoadLevel(1);
	}

	public void nextBtn(int k)
	{
		this.thisAudio.Play();
		Application.LoadLevel(3);
	}

	public IEnumerator emitSpark()
	{
		GameObject.Find("SPARKLE (2)").GetComponent<AudioSource>().Play();
		GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = true;
		// Order 100 draws the fireworks above the scene sprites; emission stops after one second.
		GameObject.Find("Fireworks").GetComponent<ParticleRenderer>().sortingOrder = 100;
		yield return new WaitForSeconds(1f);
		GameObject.Find("Fireworks").GetComponent<EllipsoidParticleEmitter>().emit = false;
	}

	/// <summary>
	/// Maps cutting items 1 to 7 to an ItemsToCut index (the item number minus 1), a name prefix
	/// and a piece count; item 7 also raises finalItem from 10 to 11. Item 8 only blocks checks,
	/// and any other number leaves every field as it was.
	/// </summary>
	private void ItemStr(int no)
	{
		if (no == 1)
		{
			this.arrItem = 0;
			this.cuttingItemStr = "chickencut (";
			this.TotalItemPieces = 14;
		}
		if (no == 2)
		{
			this.arrItem = 1;
			this.cuttingItemStr = "carrotcut (";
			this.TotalItemPieces = 7;
		}
		if (no == 3)
		{
			this.arrItem = 2;
			this.cuttingItemStr = "celerycut (";
			this.TotalItemPieces = 6;
		}
		if (no == 4)
		{
			this.arrItem = 3;
			this.cuttingItemStr = "cabagecut (";
			this.TotalItemPieces = 7;
		}
		if (no == 5)
		{
			this.arrItem = 4;
			this.cuttingItemStr = "coriander_";
			this.TotalItemPieces = 2;
		}
		if (no == 6)
		{
			this.arrItem = 5;
			this.cuttingItemStr = "garliccut (";
			this.TotalItemPieces = 4;
		}
		if (no == 7)
		{
			this.arrItem = 6;
			this.cuttingItemStr = "oioncut (";
			this.TotalItemPieces = 6;
			this.finalItem = 11;
		}
		if (no == 8)
		{
			this.isCollide = true;
		}
	}

	public void OnbuttonStove(int i)
	{
		UnityEngine.Object.Destroy(GameObject.Find("Pointer (1)"));
		GameObject.Find("ON btn").GetComponent<tk2dButton>().enabled = false;
		GameObject.Find("ON").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("Off").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Smoke Bulk").GetComponent<ParticleSystem>().Play();
		// The bottle moves after 3.4 seconds, and its arrival calls startPouringOil, which
		// continues the chain.
		iTween.MoveTo(GameObject.Find("Oilbottle"), iTween.Hash("x", 1.71f, "easeType", "linear", "time", 2.2f, "delay", 3.4f, "islocal", true, "onComplete", "startPouringOil", "oncompletetarget", base.transform.gameObject));
	}

	private IEnumerator startPouringOil()
	{
		yield return new WaitForSeconds(1f);
		GameObject.Find("Oilbottle").GetComponent<SpriteRenderer>().enabled = true;
		GameObject.Find("Oilbottle").transform.GetChild(0).GetComponent<ParticleSystem>().Play();
		// The oil scales to full size over 4.2 seconds after a one-second delay, then calls
		// finishedPouring.
		iTween.ScaleTo(GameObject.Find("oilinpan"), iTween.Hash("x", 1f, "y", 1f, "easeType", "linear", "time", 4.2f, "delay", 1f, "onComplete", "finishedPouring", "oncompletetarget", base.transform.gameObject));
	}

	private void finishedPouring()
	{
		GameObject.Find("Oilbottle").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("Oilbottle").transform.GetChild(0).GetComponent<ParticleSystem>().Stop();
		// When the item group arrives at x 6.13, enableAll makes the first item draggable.
		iTween.MoveTo(GameObject.Find("MakingItems"), iTween.Hash("x", 6.13f, "easeType", "linear", "time", 1.2f, "delay", 1f, "islocal", true, "onComplete", "enableAll", "oncompletetarget", base.transform.gameObject));
	}

	private void enableAll()
	{
		this.showPointer(this.count);
		this.isCollide = false;
		this.addDrag(this.items[this.count]);
		this.blinking(this.items[this.count]);
	}

	public void disablePointer()
	{
		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = false;
	}

	public void CallPointer(float startx, float starty, float endX, float endy)
	{
		GameObject.Find("Pointer").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("Pointer").transform.localPosition = new Vector3(startx, starty, 10f);
		// loopType loop makes the pointer restart from its start point every 1.2 seconds after a
		// 0.4-second delay.
		iTween.MoveTo(GameObject.Find("Pointer"), iTween.Hash("x", endX, "y", endy, "easeType", "linear", "time", 1.2f, "delay", 0.4f, "loopType", iTween.LoopType.loop, "onComplete", string.Empty, "oncompletetarget", base.transform.gameObject));
	}

	private void showPointer(int k)
	{
		Debug.Log("k value" + k);
		// Stopping the old tween first keeps two looping moves from fighting over the pointer.
		iTween.Stop(GameObject.Find("Pointer"));
		// Paths 0 to 7 differ only in their start point, and all of them end at 12.40883,
		// -0.9333242. Path 7 starts where path 0 does, and any other k only stops the pointer.
		if (k == 0)
		{
			this.CallPointer(16.07539f, 0.5056255f, 12.40883f, -0.9333242f);
		}
		else if (k == 1)
		{
			this.CallPointer(16.07539f, -1.493865f, 12.40883f, -0.9333242f);
		}
		else if (k == 2)
		{
			this.CallPointer(15.5913f, -2.882985f, 12.40883f, -0.9333242f);
		}
		else if (k == 3)
		{
			this.CallPointer(9.488627f, 0.6918023f, 12.40883f, -0.9333242f);
		}
		else if (k == 4)
		{
			this.CallPointer(8.850273f, -0.6359756f, 12.40883f, -0.9333242f);
		}
		else if (k == 5)
		{
			this.CallPointer(9.616299f, -1.887151f, 12.40883f, -0.9333242f);
		}
		else if (k == 6)
		{
			this.CallPointer(8.697067f, -2.474437f, 12.40883f, -0.9333242f);
		}
		else if (k == 7)
		{
			this.CallPointer(16.07539f, 0.5056255f, 12.40883f, -0.9333242f);
		}
	}

	private void sceneSwitcher(float i)
	{
		// The camera's world x eases to the given value over one second, starting 0.1 seconds in.
		iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", i, "easeType", iTween.EaseType.easeInCirc, "time", 1f, "delay", 0.1f));
	}

	private void SceneFunc()
	{
		GameObject.Find("item7").GetComponent<MeshRenderer>().enabled = true;
		// Turning isSceneThree on enables the drop check in Update for every scene value except
		// 13, which turns it off again.
		GameManager.Instance.isSceneThree = true;
		// Scenes 22 and 11 move the camera to 3.3, 23 to 12.9 and 13 to 22.42, and 12 loads build
		// index 4. Any other value only shows item7 and enables checks.
		if (GameManager.Instance.SelectedScene == 22)
		{
			this.sceneSwitcher(3.3f);
		}
		if (GameManager.Instance.SelectedScene == 23)
		{
			this.sceneSwitcher(12.9f);
		}
		if (GameManager.Instance.SelectedScene == 11)
		{
			this.sceneSwitcher(3.3f);
			GameObject.Find("item7").GetComponent<MeshRenderer>().enabled = false;
		}
		if (GameManager.Instance.SelectedScene == 12)
		{
			Application.LoadLevel(4);
		}
		if (GameManager.Instance.SelectedScene == 13)
		{
			Debug.Log("clcked");
			this.showPointer(7);
			GameManager.Instance.isSceneThree = false;
			this.sceneSwitcher(22.42f);
		}
	}

	private AudioSource thisAudio;

	public GameObject[] items;

	/// <summary>
	/// Index into items of the item being dragged; it also sets the base of the bowl sort order.
	/// </summary>
	private int count;

	private bool isCollide;

	public GameObject[] ItemsToCut;

	private int CuttingCount;

	private int TotalItemPieces = 7;

	private int cuttingItemNo = 1;

	/// <summary>
	/// Index into ItemsToCut for the current cutting item, set by ItemStr.
	/// </summary>
	private int arrItem;

	private float cameraXvalue;

	private int finalItem = 10;

	private string cuttingItemStr;

	private string strName;
}
