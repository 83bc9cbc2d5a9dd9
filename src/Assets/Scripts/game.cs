/*
 * Drives the title scene. On start it records scene number 1 in GameManager, shows the rating
 * dialog when LevelUnlock is 2, and asks the ads manager to set up and show ads. The public
 * handlers play a click and then either load a scene or open an external page in the browser.
 */
using UnityEngine;
using System.Collections;

public class game : MonoBehaviour {

    AudioSource thisAudio;
    public GameObject[] scenes;
    public GameObject controlBtn;
    float xPos = 0;
    int rot, rot2;

    string folder = "frame dumps";
    int tempFileCount = 0;

  
    int frameCount;
	void Start () {

        thisAudio = GetComponent<AudioSource>();
        GameManager.Instance.sceneNoTemp = 1;
        if (Preferences.Instance.LevelUnlock == 2)
        {
            StartCoroutine(GameObject.Find("Rateus").GetComponent<rateusDialgue>().showDialgue());

        }
        StartCoroutine(playSound());

        adsManager.Instance.intializeAllAds();
        adsManager.Instance.visibleAdmob();

    }
    /// <summary>
    /// Only waits 1.4 seconds; nothing follows the wait.
    /// </summary>
    IEnumerator playSound()
    {
        yield return new WaitForSeconds(1.4f);
    }
    // Update is called once per frame
    void Update () {
    }
    
    void stopWheels()
    {

       
        // Slides Controls to local x 2.64 after a 0.2 second delay.
        iTween.MoveTo(GameObject.Find("Controls"), iTween.Hash("x", 2.64f, "time", 1f, "islocal", true, "delay", 0.2f, "easeType", iTween.EaseType.linear, "onComplete", "", "oncompletetarget", this.gameObject));

    }
    void nextScene()
    {
       
        xPos = 0;
       
       
        // Returns the camera to x 0 and calls PlayEffect, which is empty, when the move is done.
        iTween.MoveTo(GameObject.Find("tk2dCamera"), iTween.Hash("x", xPos, "time", 1f, "easeType", "spring", "onComplete", "PlayEffect", "oncompletetarget", this.gameObject));



    }


    public void PlayEffect()
    {
      
    }
    public void PlayPressed()
    {
        thisAudio.Play();
        // Hides the control button before scene 2 loads.
        controlBtn.SetActive(false);
        Application.LoadLevel(2);
    }
    void nextLevel()
    {
        Application.LoadLevel(2);
    }
    public void gameBTN()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.sample.app");
    }
    public void moreFunPressed()
    {
        thisAudio.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }
    public void restorePressed()
    {
        thisAudio.Play();
        Debug.Log("restore");
    }

    public void likeusBtn()
    {
        thisAudio.Play();
        Application.OpenURL("https://www.facebook.com/exampleStudio/?fref=ts");
        
    }
    public void storeBtn()
    {
        // Loads scene 6.
        Application.LoadLevel(6);
       
    }
}
