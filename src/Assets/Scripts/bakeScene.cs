/*
 * Runs a one-step baking scene. Dragging items[0] onto the "Oven" collider snaps it into place,
 * closes the lid and plays the flavour's bake clip. When the clip ends, the lid reopens and the
 * hidden next button appears. isCollide is never cleared, so the sequence runs once per scene
 * load.
 */
using System.Collections;
using UnityEngine;
public class bakeScene : MonoBehaviour
{
    private AudioSource thisAudio;
    public GameObject[] items;
    private int count;
    private bool isCollide;
    private bool isLidOpen;


    void Start()
    {
        thisAudio = GetComponent<AudioSource>();
        addDrag(items[count]);
        blinking(items[count]);
        // Stays hidden and disabled until openOvenDoor.
        GameObject.Find("bakenext").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("bakenext").GetComponent<MeshRenderer>().enabled = false;
        GameObject.Find("bakingItem1").GetComponent<tk2dSprite>().SetSprite("bakeCup" + GameManager.Instance.selectedFlavour);
    }


    void Update()
    {
        for (int i = 1; i <= 1; i++)
        {

            if (!isCollide)
            {
                // The first overlap stops the item's tweens and removes dragging, then moves it to
                // a fixed oven position.
                if (items[count].GetComponent<BoxCollider>().bounds.Intersects(GameObject.Find("Oven").GetComponent<BoxCollider>().bounds))
                {
                    iTween.Stop(items[count]);
                    items[count].GetComponent<tk2dSprite>().SortingOrder = 4;
                    isCollide = true;
                    removeDrag(items[count]);
                    iTween.MoveTo(items[count], iTween.Hash("x", 0.7288084f, "y", 0.5058739f, "islocal", true));
                    StartCoroutine(startAnimation());
                }
            }
        }
    }

    IEnumerator startAnimation()
    {
        yield return new WaitForSeconds(1);
        iTween.ScaleTo(GameObject.Find("Lid"), iTween.Hash("y", 1f, "islocal", true, "time", 2f));
        // The 2.2 s wait outlasts the 2 s lid tween before baking starts.
        yield return new WaitForSeconds(2.2f);
        // Example: flavour 3 plays "bake3".
        GameObject.Find("bakingItem1").GetComponent<tk2dSpriteAnimator>().Play("bake" + GameManager.Instance.selectedFlavour);
        GameObject.Find("bakingItem1").GetComponent<tk2dSpriteAnimator>().AnimationCompleted = onAnimationCompleted;

    }
    void onAnimationCompleted(tk2dSpriteAnimator obj1, tk2dSpriteAnimationClip obj2)
    {
        StartCoroutine(openOvenDoor(.6f));
    }

    IEnumerator openOvenDoor(float delay)
    {
        yield return new WaitForSeconds(delay);
        GameObject.Find("bakenext").GetComponent<tk2dButton>().enabled = true;
        GameObject.Find("bakenext").GetComponent<MeshRenderer>().enabled = true;
        iTween.ScaleTo(GameObject.Find("Lid"), iTween.Hash("y", -.59f, "islocal", true, "time", 2f));
    }
    void addDrag(GameObject obj)
    {

        obj.AddComponent<Drag>();
        obj.GetComponent<BoxCollider>().center = new Vector3(0, 0, 0);
    }

    void removeDrag(GameObject obj)
    {
        Destroy(obj.GetComponent<Drag>());
        Destroy(obj.GetComponent<BoxCollider>());
    }
    void blinking(GameObject obj1)
    {
        iTween.ScaleTo(obj1, iTween.Hash("x", 1.1f, "y", 1.1f, "easeType", iTween.EaseType.linear, "loopType", iTween.LoopType.pingPong, "time", .4f));

    }

    public void backBtn()
    {
        thisAudio.Play();
        // Loads scene 3 after the click sound.
        Application.LoadLevel(3);

    }

    public void nextBtn()
    {
        thisAudio.Play();
        // Loads scene 4.
        Application.LoadLevel(4);
    }
}
