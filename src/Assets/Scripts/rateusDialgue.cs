/*
 * Slides this object to local (0, 0) with a one-second spring tween, one second after starting,
 * only while the saved RateUs value is 0, then sets it to 1.
 */
using UnityEngine;
using System.Collections;

public class rateusDialgue : MonoBehaviour {

    // SHOWING THE RATE US DIALGUE ONLY THE FIRST TIME
    public IEnumerator showDialgue()
    {
        if (Preferences.Instance.RateUs == 0)
        {
            Preferences.Instance.RateUs = 1;
            yield return new WaitForSeconds(1f);
            iTween.MoveTo(gameObject, iTween.Hash("x", 0f, "y", 0f, "time", 1f, "islocal", true, "easeType", iTween.EaseType.spring, "onComplete", "", "oncompletetarget", this.gameObject));
        }
    }
}
