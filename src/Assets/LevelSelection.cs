/*
 * On entry, sets GameManager state (coming from gameplay, SelectedScene 21, sceneNoTemp 2),
 * bounces the objects named 1 and 2 into place and shows an interstitial. Button handlers play the
 * selection sound and then load a scene by build index.
 */
using UnityEngine;

public class LevelSelection : MonoBehaviour
{
	private void Start()
	{
		GameManager.Instance.isComeFromGameplay = true;
		GameManager.Instance.SelectedScene = 21;
		// The two objects start 0.8 and 0.9 seconds in, a 0.1-second stagger.
		iTween.MoveTo(GameObject.Find("1"), iTween.Hash("y", 0.03338832f, "time", 1f, "delay", 0.8f, "islocal", true, "easeType", iTween.EaseType.easeInBounce, "onComplete", string.Empty, "oncompletetarget", base.transform.gameObject));
		iTween.MoveTo(GameObject.Find("2"), iTween.Hash("y", 0.02853572f, "time", 1f, "delay", 0.9f, "islocal", true, "easeType", iTween.EaseType.easeInBounce, "onComplete", string.Empty, "oncompletetarget", base.transform.gameObject));
		GameManager.Instance.sceneNoTemp = 2;
		adsManager.Instance.showAdmobIntertitial();
	}

	public void Levels(int btnNo)
	{
		GameObject.Find("Dialogue Selection").GetComponent<AudioSource>().Play();
		// The pressed button's number reaches the next scene only through
		// GameManager.Instance.SelectedDumpling, so it is set before loading index 3.
		GameManager.Instance.SelectedDumpling = btnNo;
		Application.LoadLevel(3);
	}

	public void backBtn()
	{
		GameObject.Find("Dialogue Selection").GetComponent<AudioSource>().Play();
		Application.LoadLevel(1);
	}

	private float xPos;

	private float inc = 1f;

	private int unlockItemNo;
}
