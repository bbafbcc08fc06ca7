// Stand-ins for outside services that are not rebuilt: Google Mobile Ads (an interstitial that
// loads and shows, printed), Google Analytics (GoogleAnalyticsV4, printed), the Android Java bridge
// (the file browser answers with the file that PickedFile names).
using UnityEngine;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder { public AdRequest Build() { return new AdRequest(); } }
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;
        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
        public void LoadAd(AdRequest request) { loaded = true; Debug.Log("Ads: interstitial " + adUnitId + " requested"); }
        public bool IsLoaded() { return loaded; }
        public void Show() { Debug.Log("Ads: interstitial " + adUnitId + " shown"); }
    }
}

public class GoogleAnalyticsV4 : MonoBehaviour
{
    public void StartSession() { Debug.Log("Analytics: session started"); }
    public void LogScreen(string title) { Debug.Log("Analytics: screen " + title); }
    public void LogEvent(string category, string action, string label, long value)
    {
        Debug.Log("Analytics: event " + category + "/" + action + "/" + label + "/" + value);
    }
}


namespace UnityEngine
{
    public class AndroidJavaObject
    {
        /// <summary>Settings: the file the file browser answers with, and the object it answers to.</summary>
        public static string PickedFile;
        public static string Receiver = "SongManager";

        readonly string className;
        public AndroidJavaObject(string className, params object[] args) { this.className = className; }

        public T GetStatic<T>(string field) where T : class
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + field) : null;
        }

        public void CallStatic(string method, params object[] args)
        {
            Debug.Log("Android: " + className + "." + method);
            if (method != "OpenFileBrowser") return;
            if (string.IsNullOrEmpty(PickedFile)) { Debug.Log("Android: no file chosen"); return; }
            GameObject receiver = GameObject.Find(Receiver);
            if (receiver != null) receiver.SendMessage("getAudioPath", PickedFile);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className) { }
    }
}
