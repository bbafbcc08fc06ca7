/*
 * Drives Facebook login and feed sharing from two button handlers, with no GUI of its own. Each
 * handler first checks SDK state. An uninitialized SDK is initialized, and the init callback goes
 * straight on to a read-permission login, with a different login callback depending on which
 * button started it. Once the player is logged in, the handlers post a feed story whose caption is
 * built from values kept in PlayerPrefs: the total score, a per-level score with the chosen song,
 * or an empty caption.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity.Example
{
	/// <summary>
	/// Stripped down version of Facebook's SDK FacebookButtons class to be used with Unity3d's oldGUI
	/// This class is used to call FB login and loguout functions stripped off any buttons and GUI calls
	/// </summary>
    internal sealed class FacebookClassButtons : CustomMenuBase
    {
        /// <summary>
        /// Moves the player one step along init, login and share on each press, so a fresh player
        /// needs more than one press before anything is posted.
        /// </summary>
        public void FacebookButtonMainMenuPressed()
        {
            if (!FB.IsInitialized)
            {
                FB.Init(this.OnInitComplete1, this.OnHideUnity, null);
            }
            else if (!FB.IsLoggedIn)
            {
                // Uses HandleResultLogin1, the same callback as the login chained from
                // OnInitComplete1, so both login routes from this button end in one handler.
                FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResultLogin1);
            }
            else if (PlayerPrefs.HasKey("TOTAL_SCORE"))
            {
                int totalScore = PlayerPrefs.GetInt("TOTAL_SCORE");
                // Arguments follow the SDK's FeedShare order: empty recipient, link, link name,
                // caption, description, picture, empty media source and callback. For example, a
                // TOTAL_SCORE of 120 gives the caption "My Total Score is: 120".
                FB.FeedShare(
                    string.Empty,
                    new Uri("http://www.flygame.example/blog/"),
                    "Fly Me To The South",
                    "My Total Score is: " + totalScore.ToString(),
                    "Can you beat me?",
                    new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                    string.Empty,
                    HandleResultShare);
            }
            else
            {
                // Same story with an empty caption, used when no total score has been saved yet.
                FB.FeedShare(
                    string.Empty,
                    new Uri("http://www.flygame.example/blog/"),
                    "Fly Me To The South",
                    string.Empty,
                    "Can you beat me?",
                    new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                    string.Empty,
                    HandleResultShare);
            }
        }

        /// <summary>
        /// Unlike the main menu button, this one never logs in directly. If the SDK is initialized
        /// but the player is not logged in, no branch runs and the press does nothing. After init
        /// it only logs in, through OnInitComplete2, so sharing needs a later press.
        /// </summary>
        public void FacebookButtonSharePressed()
        {
            if (!FB.IsInitialized)
            {
                FB.Init(this.OnInitComplete2, this.OnHideUnity, null);
            }
            else if (FB.IsLoggedIn)
            {
                // Scenes with a build index below 25 share the overall total. From 25 up, the
                // current scene's score is shared instead.
                if (Application.loadedLevel < 25)
                {
                    if (PlayerPrefs.HasKey("TOTAL_SCORE"))
                    {
                        int totalScore = PlayerPrefs.GetInt("TOTAL_SCORE");
                        FB.FeedShare(
                            string.Empty,
                            new Uri("http://www.flygame.example/blog/"),
                            "Fly Me To The South",
                            "My Total Score is: " + totalScore.ToString(),
                            "Can you beat me?",
                            new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                            string.Empty,
                            HandleResultShare);
                    }
                    else
                    {
                        FB.FeedShare(
                            string.Empty,
                            new Uri("http://www.flygame.example/blog/"),
                            "Fly Me To The South",
                            string.Empty,
                            "Can you beat me?",
                            new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                            string.Empty,
                            HandleResultShare);
                    }
                }
                else
                {
                    // The key is the scene index followed by "_SCORE", so scene 30 reads
                    // "30_SCORE". A missing key gives 0 from PlayerPrefs.GetInt.
                    int levelScore = PlayerPrefs.GetInt(Application.loadedLevel.ToString() + "_SCORE");
                    string chosenSong = PlayerPrefs.GetString("CHOSEN_SONG");
                    // PlayerPrefs.GetString returns an empty string for a missing key, so an unset
                    // song falls through to the total-score branches.
                    if (!string.IsNullOrEmpty(chosenSong))
                    {
                        FB.FeedShare(
                            string.Empty,
                            new Uri("http://www.flygame.example/blog/"),
                            "Fly Me To The South",
                            "I flied with " + chosenSong + " and scored " + levelScore.ToString() + " coins",
                            "Can you beat me?",
                            new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                            string.Empty,
                            HandleResultShare);
                    }
                    else if (PlayerPrefs.HasKey("TOTAL_SCORE"))
                    {
                        int totalScore = PlayerPrefs.GetInt("TOTAL_SCORE");
                        FB.FeedShare(
                            string.Empty,
                            new Uri("http://www.flygame.example/blog/"),
                            "Fly Me To The South",
                            "My Total Score is: " + totalScore.ToString(),
                            "Can you beat me?",
                            new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                            string.Empty,
                            HandleResultShare);
                    }
                    else
                    {
                        FB.FeedShare(
                            string.Empty,
                            new Uri("http://www.flygame.example/blog/"),
                            "Fly Me To The South",
                            string.Empty,
                            "Can you beat me?",
                            new Uri("http://www.flygame.example/sites/all/themes/visia/images/tmp/flymetosouth.png"),
                            string.Empty,
                            HandleResultShare);
                    }
                }
            }
        }

        protected override bool ShowBackButton()
        {
            return false;
        }

        /// <summary>
        /// Left empty so the base menu draws no controls. The class is driven only through the
        /// public button methods.
        /// </summary>
        protected override void GetGui()
        {
        }



        private void CallFBLogin()
        {
			FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResultLogin1);
        }

        private void CallFBLoginForPublish()
        {
			FB.LogInWithPublishPermissions(new List<string>() { "publish_actions" }, HandleResultLogin1);
        }

        private void CallFBLogout()
        {
			FB.LogOut();
        }

        /// <summary>
        /// Init callback for the main menu button. It chains into login so that one press covers
        /// both init and login.
        /// </summary>
        private void OnInitComplete1()
        {
            this.Status = "Success - Check logk for details";
            this.LastResponse = "Success Response: OnInitComplete Called\n";

			// Continue with Facebook SDK
			FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResultLogin1);
			
        }

        /// <summary>
        /// Init callback for the share button. It differs from OnInitComplete1 only in passing
        /// HandleResultLogin2.
        /// </summary>
        private void OnInitComplete2()
        {
            this.Status = "Success - Check logk for details";
            this.LastResponse = "Success Response: OnInitComplete Called\n";
 
			FB.LogInWithReadPermissions(new List<string>() { "public_profile", "email", "user_friends" }, HandleResultLogin2);
			
        }

		/// <param name="isGameShown">If set to <c>true</c> is game shown.</param>
        private void OnHideUnity(bool isGameShown)
        {
            // Called by the SDK when it shows or hides the game. It only records isGameShown in
            // the status text and does not pause anything itself.
            this.Status = "Success - Check logk for details";
            this.LastResponse = string.Format("Success Response: OnHideUnity Called {0}\n", isGameShown);
        }

    }
	
}
