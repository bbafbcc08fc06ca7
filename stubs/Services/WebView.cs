// Stand-in for the UniWebView plugin (a native web view, not rebuilt): it loads and shows nothing
// real; it records the page and whether it is shown, and prints both.
using UnityEngine;

public class UniWebView : MonoBehaviour
{
    public string url;
    public bool Shown { get; private set; }
    public void Load() { Debug.Log("WebView: load " + url); }
    public void Show() { Shown = true; Debug.Log("WebView: shown"); }
    public void Hide() { Shown = false; Debug.Log("WebView: hidden"); }
}
