/*
 * Holds game-wide state in one lazily created shared instance that scene scripts read and write
 * between scenes: selections, scene numbers and ad flags. For example, Scene4 sets sceneNo to 6
 * and Arrcount to 8 when it starts. The class is not a MonoBehaviour, so its IEnumerator methods
 * only run when a MonoBehaviour passes them to StartCoroutine. Those coroutines tween scene
 * objects with iTween, and playRandomSound picks one of fifteen named audio objects to play.
 */
using UnityEngine;
using System.Collections;

public class GameManager
{
    public int SelectedDumpling;
    public int SelectedScene;
    public bool isGameCompleted = false;
    public int selectedOp;
    public int sceneNo;
    public int sceneNoTemp;
    public string CandySelected;
    public int candyShapeSelected;
    public Vector3 objInitialpos;

    public bool isComeFromGameplay;
    public int selectedFlavour;
    public int selectedMeat;
    public bool isSceneThree = true;



    public int AdToggle;
    public bool isAdInialize;
    public int Arrcount;

    /// <summary>
    /// Starts at 2 rather than the default 0.
    /// </summary>
    public int selectedMould=2;
    public bool isChickenBroth;
    
	public Color colorSelected;
	public int ItemSelected;
	#region SINGLETON PATTERN
    /// <summary>
    /// Held in a static field, so the instance and all its field values outlive scene loads until
    /// the application ends.
    /// </summary>
    static GameManager instance = null;

    /// <summary>
    /// The private constructor leaves Instance as the only way to obtain an object.
    /// </summary>
    private GameManager()
    {
    }

    public static GameManager Instance
    {
        get
        {
            // Built on the first read of Instance; every later read returns that same object.
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
    #endregion


    #region mainScene animation



    /// <summary>
    /// Each tween is set to last 1 s but the next one starts after only 0.6 s. The object is still
    /// moving toward the first point when it is sent to the second. The coroutine ends at 1.2 s,
    /// and the last tween runs on for about another second.
    /// </summary>
    public IEnumerator particleFunc(GameObject  particlsysm)
		{

			iTween.MoveTo(particlsysm, iTween.Hash("x", -1.91f, "y", -6.83f, "time", 1f, "easeType", "linear"));
			yield return  new WaitForSeconds(0.6f);
			iTween.MoveTo(particlsysm, iTween.Hash("x", 5.53f, "y", 0.61f, "time", 1f, "easeType", "linear"));	
			yield return  new WaitForSeconds(0.6f);
			iTween.MoveTo(particlsysm, iTween.Hash("x", -1.91f, "y", -6.83f, "time", 1f, "easeType", "linear"));				
				
		}

    #region planetsAnimation

    // APPEAR THE DIALGUE BOX ON MAIN SCREEN
    public IEnumerator showDialgue(float yPos)
	{
		// DISABLING ALL BUTTON TO PRESS DURING SHOWING THE DIALGUE
		tk2dButton[] t = GameObject.Find("Scene1").GetComponentsInChildren<tk2dButton>();
		// These buttons are kept in t and re-enabled from the same array once the dialogue has
		// gone.
		foreach (tk2dButton item in t) {
			item.enabled = false;
		}
		
		// DISABLING ALL BOXCOLLIDERS TO PRESS DURING SHOWING THE DIALGUE
		BoxCollider[] c = GameObject.Find("Scene1").GetComponentsInChildren<BoxCollider>();
		foreach (BoxCollider bcol in c)
			bcol.enabled = false;
		
		// The blacksheet sprite stays hidden while its collider is switched on for the length of
		// the dialogue.
		GameObject.Find("blacksheet").GetComponent<SpriteRenderer>().enabled = false;
		GameObject.Find("blacksheet").GetComponent<BoxCollider>().enabled = true;
		
		// SIMULATING APPEAR AND DISAPPEAR DIALGUE BOX (WITH MESSAGE)
		iTween.MoveTo(GameObject.Find("Character"), iTween.Hash("y",yPos,"time",1,"easeType",iTween.EaseType.spring));
		// The Character springs to yPos and stays for 5 s. The whole sequence lasts about 6 s
		// before input is restored.
		yield return new WaitForSeconds(5);
		iTween.MoveTo(GameObject.Find("Character"),iTween.Hash("x",-16.61f,"time",0.4f,"easeType","linear"));
		yield return new WaitForSeconds(1);
		// Returns the Character to its local resting position so the next call starts from the
		// same place.
		iTween.MoveTo(GameObject.Find("Character"), iTween.Hash("x",0.1226158f,"y",9.17f,"islocal",true,"time",0.1f,"easeType","linear"));
		
		// FINALLY ENABLING BUTTONS AND COLLIDERS
		foreach (tk2dButton item in t) {
			item.enabled = true;
		}
		
		// FINALLY ENABLING BUTTONS AND COLLIDERS
		c = GameObject.Find("Scene1").GetComponentsInChildren<BoxCollider>();
		// Fetched again, so any collider added under Scene1 during the wait is enabled as well.
		foreach (BoxCollider bcol in c)
			bcol.enabled = true;
		
		//FINALLY DISABLING BLACK SHEET 
		GameObject.Find("blacksheet").GetComponent<SpriteRenderer>().enabled = false;
		// The collider is switched off here, leaving blacksheet with neither renderer nor collider
		// active.
		GameObject.Find("blacksheet").GetComponent<BoxCollider>().enabled = false;
	}
    #endregion
    #endregion


    #region random sound
    public void playRandomSound()
    {
        // The integer overload of Random.Range excludes its upper bound, so i runs from 0 to 14,
        // one value for each case below.
        int i = Random.Range(0, 15);
        switch (i)
        {
            case 0:
                // GameObject.Find returns null when no active object has this exact name, so
                // GetComponent would then throw. Every case depends on its named object being
                // present in the loaded scene.
                GameObject.Find("Fantastic").GetComponent<AudioSource>().Play();
                break;
            case 1:
                GameObject.Find("THATS MY STYLE").GetComponent<AudioSource>().Play();
                break;
            case 2:
                GameObject.Find("Amazing_2").GetComponent<AudioSource>().Play();
                break;
            case 3:
                GameObject.Find("Its_Gorgeous").GetComponent<AudioSource>().Play();
                break;
            case 4:
                GameObject.Find("Fabulous").GetComponent<AudioSource>().Play();
                break;
            case 5:
                GameObject.Find("Amazing_1").GetComponent<AudioSource>().Play();
                break;
            case 6:
                GameObject.Find("Thats_Amazing_2").GetComponent<AudioSource>().Play();
                break;
            case 7:
                GameObject.Find("Beautiful").GetComponent<AudioSource>().Play();
                break;
            case 8:
                GameObject.Find("Good_Job").GetComponent<AudioSource>().Play();
                break;
            case 9:
                GameObject.Find("Gorgeous_1").GetComponent<AudioSource>().Play();
                break;
            case 10:
                GameObject.Find("Wao_3").GetComponent<AudioSource>().Play();
                break;
            case 11:
                GameObject.Find("Gorgeous_2").GetComponent<AudioSource>().Play();
                break;
            case 12:
                GameObject.Find("Awoseme").GetComponent<AudioSource>().Play();
                break;
            case 13:
                GameObject.Find("Thanks_For_Helping").GetComponent<AudioSource>().Play();
                break;
            case 14:
                GameObject.Find("So_Cool").GetComponent<AudioSource>().Play();
                break;
            default:
                break;
        }
    }
    #endregion

}
