using UnityEngine;

/// <summary>
/// Shows the ad page in a web view; CloseWebViewButton, wired in the scene, hides it again.
/// </summary>
public class WebViewShowAd : MonoBehaviour
{
    public string adUrl = "https://www.studio.example/ad.html";
    private UniWebView webView;

    public void LoadAdWithButton()
    {
        if (webView == null)
        {
            webView = gameObject.AddComponent<UniWebView>();
        }
        webView.url = adUrl;
        webView.Load();
        webView.Show();
    }

    public void CloseAd()
    {
        if (webView != null)
        {
            webView.Hide();
        }
    }
}
