/*
 * Plays a timed machine animation for the chosen flavour and then offers navigation. Start sets
 * the liquid sprite and slides the cover in; the tween's completion calls StartMixing. StartMixing
 * starts a looping wobble and a timer that swaps to the frozen sprite after 10 s and, 10 s later,
 * slides the cover out and stops both coroutines. That last tween calls showDialogue, which stops
 * the stove sound and brings in the next button.
 */
using UnityEngine;
using System.Collections;

public class FlavourPouring : MonoBehaviour
{
    AudioSource thisAudio;
    public GameObject[] items;
    int count = 0;
    bool isCollide;
    int cuttingLoop;
    int cuttingCount = 11; int cornDropCount; int cornCount; public GameObject cornWithPeaces;
    Vector3 updatePos;
    int CornTurnNo;

    void Awake()
    {

    }

    // Use this for initialization
    void Start()
    {
        thisAudio = GetComponent<AudioSource>();
        // The sprite name is built from the selected flavour; for example, flavour 3 gives
        // "liquid3", and later "ice3".
        GameObject.Find("icecream").GetComponent<tk2dSprite>().SetSprite("liquid" + GameManager.Instance.selectedFlavour);
        iTween.MoveTo(GameObject.Find("machineCover"), iTween.Hash("x", 0.02f, "time", 1f, "islocal", true, "delay", 1f, "easeType", "linear", "onComplete", "StartMixing", "oncompletetarget", transform.gameObject));

    }
    void Update()
    {

    }

    void StartMixing()
    {
		GameObject.Find ("stovesound").GetComponent<AudioSource> ().Play ();
        StartCoroutine(rotateFlavor());
       StartCoroutine( changeFlavor());
    }


    /// <summary>
    /// Restarts itself every 0.8 s, so it runs until changeFlavor calls StopAllCoroutines.
    /// </summary>
    IEnumerator rotateFlavor()
    {
        GameObject.Find("icecream").transform.localScale = new Vector3(-1.6f, 1.6f, 1f);
        yield return new WaitForSeconds(0.4f);
        GameObject.Find("icecream").transform.localScale = new Vector3(1.6f, 1.6f,1f);
        yield return new WaitForSeconds(0.4f);
        StartCoroutine(rotateFlavor());
    }
    IEnumerator changeFlavor()
    {
        yield return new WaitForSeconds(10f);
        GameObject.Find("icecream").GetComponent<tk2dSprite>().SetSprite("ice" + GameManager.Instance.selectedFlavour);
        yield return new WaitForSeconds(10f);
        iTween.MoveTo(GameObject.Find("machineCover"), iTween.Hash("x", 7.65f, "time", 1f, "islocal", true, "delay", 1f, "easeType", "linear", "onComplete", "showDialogue", "oncompletetarget", this.transform.gameObject));
        // Stops the endless rotateFlavor loop along with this coroutine.
        StopAllCoroutines();
    }

    void showDialogue()
	{
		GameObject.Find ("stovesound").GetComponent<AudioSource> ().Stop ();
		GameObject.Find ("Completion Sound").GetComponent<AudioSource> ().Play ();
        iTween.MoveTo(GameObject.Find("next"), iTween.Hash("x", 2.31f, "time", 2f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete", "", "oncompletetarget", transform.gameObject));
    }

    public void nextBtn()
    {
        // The ad runs only while the UNLOCK_REMOVEADS preference is false; scene index 5 loads
        // either way.
        if (!PlayerPrefsX.GetBool("UNLOCK_REMOVEADS"))
        {
           adsManager.Instance.showAppLovin();
        }
        Application.LoadLevel(5);
    }

    public void backBtn()
    {
        Application.LoadLevel(3);
    }

}
