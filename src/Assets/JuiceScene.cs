/*
 * Plays a timed lemon-squeezing animation for eight rounds, then runs a completion sequence. Start
 * waits six seconds, then movementLemon drops the lemon; the iTween onComplete names chain it to
 * juiceFilling, which fills the glass, and then to resetAll, which lifts the lemon back and counts
 * the round. Control passes between these steps only through those tween callbacks, so the strings
 * in the iTween hashes must keep matching the method names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class JuiceScene : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.letsSqeeze());
	}

	private void Update()
	{
	}

	private IEnumerator letsSqeeze()
	{
		// The lemon and drops stay hidden for the first six seconds, and the grinder sound starts
		// before the first drop.
		yield return new WaitForSeconds(6f);
		GameObject.Find("lemon").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("drops").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("character grinder_loop").GetComponent<AudioSource>().Play();
		this.movementLemon();
	}

	private IEnumerator resetAll()
	{
		GameObject.Find("lemon").GetComponent<tk2dSpriteAnimator>().Stop();
		GameObject.Find("juiceDrops").GetComponent<ParticleSystem>().Stop();
		GameObject.Find("character grinder_loop").GetComponent<AudioSource>().Stop();
		GameObject.Find("drops").GetComponent<MeshRenderer>().enabled = false;
		GameObject.Find("lemon").GetComponent<MeshRenderer>().enabled = false;
		// Putting the lemon back at local y 7.69 lets movementLemon drop it again to 0.8742106.
		GameObject.Find("lemon").transform.localPosition = new Vector3(0f, 7.69f, 0f);
		// count rises before the check, so finishing the eighth fill gives count 8 and leaves the
		// loop; the seven earlier fills give counts 1 to 7 and repeat.
		this.count++;
		yield return new WaitForSeconds(0.5f);
		if (this.count < 8)
		{
			// The glass is emptied only when another round follows, so after the last round the
			// juice stays at full height.
			GameObject.Find("lemonJuice").transform.localScale = new Vector3(1f, 0f, 1f);
			GameObject.Find("lemon").GetComponent<MeshRenderer>().enabled = true;
			this.movementLemon();
		}
		else
		{
			GameObject.Find("Completion Sound").GetComponent<AudioSource>().Play();
			GameObject.Find("text").GetComponent<tk2dSprite>().SetSprite("dialogue_14");
			GameObject.Find("blacksheet").transform.localPosition = new Vector3(6.35f, 0f, 0f);
			GameObject.Find("Character").transform.localPosition = new Vector3(6.36f, 9.17f, 0f);
			base.StartCoroutine(GameManager.Instance.showDialgue(3.05f));
			iTween.MoveTo(GameObject.Find("next1"), iTween.Hash("x", 2.538248f, "time", 2f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete", string.Empty, "oncompletetarget", base.transform.gameObject));
			// The interstitial is skipped only when the remove-ads flag is stored as 1; a missing
			// key reads as 0, so the ad is shown.
			if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
			{
				adsManager.Instance.showAdmobIntertitial();
			}
		}
	}

	private void movementLemon()
	{
		iTween.MoveTo(GameObject.Find("lemon"), iTween.Hash("y", 0.8742106f, "time", 1f, "islocal", true, "delay", 0.3f, "easeType", iTween.EaseType.easeInOutBounce, "onComplete", "juiceFilling", "oncompletetarget", base.transform.gameObject));
	}

	private void juiceFilling()
	{
		GameObject.Find("character grinder_loop").GetComponent<AudioSource>().Play();
		GameObject.Find("lemon").GetComponent<tk2dSpriteAnimator>().Play();
		GameObject.Find("drops").GetComponent<MeshRenderer>().enabled = true;
		GameObject.Find("juiceDrops").GetComponent<ParticleSystem>().Play();
		// The juice's y scale grows linearly to 1 over four seconds, and the end of that tween
		// calls resetAll on this object.
		iTween.ScaleTo(GameObject.Find("lemonJuice"), iTween.Hash("y", 1f, "time", 4f, "easeType", "linear", "onComplete", "resetAll", "oncompletetarget", base.transform.gameObject));
	}

	/// <summary>
	/// Scenes are loaded by build index: 4 for back and 5 for next.
	/// </summary>
	public void backBtn()
	{
		Application.LoadLevel(4);
	}

	public void nextBtn()
	{
		Application.LoadLevel(5);
	}

	public GameObject[] lemons;

	private bool isCollide;

	private int count;
}
