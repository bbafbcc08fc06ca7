// Stand-in for the Facebook SDK (a sign-in and sharing service, not rebuilt): Init, login and
// FeedShare succeed, are recorded in Shares and printed.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
    /// <summary>
    /// Init marks the SDK initialised and calls onInitComplete at once, inside the call, whereas
    /// the real FB.Init finishes asynchronously.
    /// </summary>
    public delegate void InitDelegate();
    public delegate void HideUnityDelegate(bool isUnityShown);
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult { string Error { get; } bool Cancelled { get; } string RawResult { get; } }
    public interface ILoginResult : IResult { }
    public interface IShareResult : IResult { }

    class Result : ILoginResult, IShareResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    public static class FB
    {
        public static bool IsInitialized { get; private set; }
        public static bool IsLoggedIn { get; private set; }
        /// <summary>Every post shared: (link name, caption).</summary>
        public static readonly List<(string name, string caption)> Shares = new List<(string, string)>();

        /// <summary>Forgets the session (a new run of the game).</summary>
        public static void Reset() { IsInitialized = IsLoggedIn = false; Shares.Clear(); }

        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity, string authResponse)
        {
            IsInitialized = true;
            Debug.Log("Facebook: initialised");
            onInitComplete?.Invoke();
        }

        /// <summary>
        /// Login always succeeds at once, with no dialog, no error and no cancel, whereas the real
        /// SDK shows a login dialog and answers later.
        /// </summary>
        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            IsLoggedIn = true;
            Debug.Log("Facebook: logged in (" + string.Join(", ", permissions) + ")");
            callback?.Invoke(new Result { RawResult = "{\"permissions\":\"" + string.Join(",", permissions) + "\"}" });
        }

        public static void LogInWithPublishPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            LogInWithReadPermissions(permissions, callback);
        }

        public static void LogOut() { IsLoggedIn = false; Debug.Log("Facebook: logged out"); }

        /// <summary>
        /// Sharing opens no dialog here; every call is recorded and reported as posted.
        /// </summary>
        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription,
            Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            Shares.Add((linkName, linkCaption));
            Debug.Log("Facebook: shared \"" + linkName + "\" caption \"" + linkCaption + "\" link " + link);
            callback?.Invoke(new Result { RawResult = "{\"id\":\"post" + Shares.Count + "\"}" });
        }
    }
}
