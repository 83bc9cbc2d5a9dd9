// Stand-in for the AppLovin SDK's Unity plug-in: no ads are fetched. Showing an interstitial tells
// the listener object, on later frames as the SDK does, that it was displayed and then hidden.
using System.Collections;
using UnityEngine;

public static class AppLovin
{
    static string listener;

    /// <summary>How many interstitials were preloaded and shown (a record for the host).</summary>
    public static int preloadedCount, shownCount;

    public static void SetUnityAdListener(string gameObjectName) { listener = gameObjectName; }

    public static void PreloadInterstitial(string zoneId) { preloadedCount++; }

    public static void ShowInterstitial()
    {
        shownCount++;
        Debug.Log("[AppLovin] interstitial shown");
        GameObject sdk = new GameObject("AppLovinSdk");
        Object.DontDestroyOnLoad(sdk);
        AppLovinEvents events = sdk.AddComponent<AppLovinEvents>();
        events.StartCoroutine(events.Deliver(listener));
    }

    internal class AppLovinEvents : MonoBehaviour
    {
        internal IEnumerator Deliver(string listener)
        {
            yield return null;
            Tell(listener, "DISPLAYEDINTER");
            yield return new WaitForSeconds(1f);
            Tell(listener, "HIDDENINTER");
            Destroy(gameObject);
        }

        static void Tell(string listener, string ev)
        {
            GameObject target = listener == null ? null : GameObject.Find(listener);
            if (target) target.SendMessage("onAppLovinEventReceived", ev);
        }
    }
}
