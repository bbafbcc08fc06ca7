// The main menu's services (scene 0): leaderboard, options with the web-view ad, Facebook button.
using System.IO;
using System.Linq;
using Facebook.Unity;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Each test begins with Menu, which restarts scene 0 and resets the static PlayGamesPlatform
    /// switches, the leaderboard file and Debug.Output, so no test depends on what an earlier one
    /// left behind.
    /// </summary>
    public class ServiceTests
    {
        /// <summary>Starts the menu (online or offline) with a board of twelve players (1000 down to 450) and waits for the intro.</summary>
        static StringWriter Menu(bool offline = false)
        {
            Game.Start("0");
            PlayGamesPlatform.Offline = offline;
            // A new temp file on each call means scores submitted in one test never show up on the
            // next test's board.
            PlayGamesPlatform.LeaderboardFile = Path.GetTempFileName();
            // Each line is id, name and score separated by tabs: i=0 gives "u0 Player0 1000", and
            // i=11 gives "u11 Player11 450".
            File.WriteAllLines(PlayGamesPlatform.LeaderboardFile, Enumerable.Range(0, 12).Select(i => "u" + i + "\tPlayer" + i + "\t" + (1000 - 50 * i)));
            var output = new StringWriter();
            // The writer is attached before Game.Run, so the log lines written while the menu
            // starts up are captured too.
            Debug.Output = output;
            Game.Run(10);
            return output;
        }

        static string Label(string row) { return Game.Find(row).transform.FindChild("Text").GetComponent<Text>().text; }
        /// <summary>
        /// Returns rank, score and name in that order, which is the order the Assert.Equal arrays
        /// expect.
        /// </summary>
        static string[] Row(int slot) { return new[] { Label("RankButton" + slot), Label("ScoreButton" + slot), Label("NameButton" + slot) }; }

        [Fact]
        public void LeaderboardSignsInAndShowsTheTopTen()
        {
            StringWriter output = Menu();
            // Signed in at launch, so a score submitted before the board opens is on it.
            Assert.True(Social.localUser.authenticated);
            // 1200 is higher than the top seeded score of 1000, so the local user is expected at
            // #1.
            Controller.SubmitScore(1200);
            Game.Click("LeaderboardButton", 3);
            Assert.True(Game.Shown("LdrPanel") && !Game.Shown("NO_INTERNET"));
            Assert.Equal(new[] { "#1", "1200", PlayGamesPlatform.LocalUserName }, Row(1));
            // With the local user at #1, every seeded player moves down one slot, so slot 10 holds
            // Player8 (1000 - 50*8 = 600). Only ten rows exist, so RankButton11 stays hidden.
            Assert.Equal(new[] { "#10", "600", "Player8" }, Row(10));
            Assert.False(Game.Shown("RankButton11"));
            Assert.Contains("Ads: interstitial " + HeroController2Buttons.AndroidAdUnitId + " shown", output.ToString());
        }

        [Fact]
        public void LeaderboardRulesSignedOutScoreZeroAndRankBelowTen()
        {
            StringWriter output = Menu(true);
            Controller.SubmitScore(500);
            Game.Click("LeaderboardButton", 3);
            Assert.True(Game.Shown("NO_INTERNET") && !Game.Shown("RankButton1"));

            // Going back online changes nothing on the open panel; the board has to be closed and
            // opened again.
            PlayGamesPlatform.Offline = false;
            Game.Click("BackButton", 3.5f);
            Game.Click("LeaderboardButton", 3);
            Assert.True(!Game.Shown("NO_INTERNET") && Game.Shown("RankButton1") && !Game.Shown("RankButton11"));

            // The log filter below expects exactly one report line, so the score of 0 must produce
            // none.
            Controller.SubmitScore(0);
            Controller.SubmitScore(460);
            Game.Run(0.1f);
            Assert.Equal(new[] { "PlayGames: report score 460 to YOUR_LEADERBOARD_ID" }, output.ToString().Split('\n').Where(l => l.Contains("report score")));
            Game.Click("BackButton", 3.5f);
            Game.Click("LeaderboardButton", 3);
            // Eleven seeded scores (Player0 to Player10, 1000 down to 500) are above 460, so the
            // local user is ranked #12 yet appears in row 11, just after the top ten.
            Assert.Equal(new[] { "#10", "550", "Player9" }, Row(10));
            Assert.Equal(new[] { "#12", "460", PlayGamesPlatform.LocalUserName }, Row(11));
        }

        [Fact]
        public void OptionButtonShowsTheAdThenOptionsAndTheAboutPages()
        {
            StringWriter output = Menu();
            Game.Click("OptionButton", 3);
            UniWebView webView = Game.Find("Controller").GetComponent<UniWebView>();
            // The web view opens first, and the option menu stays hidden until the web view is
            // closed.
            Assert.True(webView.Shown && Game.Shown("CloseWebViewButton") && !Game.Shown("OptionMenu"));
            Game.Click("CloseWebViewButton", 1);
            Assert.True(!webView.Shown && Game.Shown("OptionMenu") && Game.Shown("BackButton"));
            Game.Click("WebsiteButton", 0);
            Assert.Contains("Application.OpenURL https://www.studio.example/", output.ToString());

            Game.Click("AboutButton", 1.2f);
            Game.Click("NextPage", 1);
            Assert.True(Game.Shown("AboutPage2") && !Game.Shown("AboutPage1"));
            Game.Click("PreviousPage", 1);
            Assert.True(Game.Shown("AboutPage1") && !Game.Shown("AboutPage2"));
            // Presses at x=900, drags 400 units left to x=500, releases and waits one second; the
            // view should settle on page 2 at x = -700.
            foreach (string command in new[] { "mouse 900 360", "run 0.1", "mouse 500 360", "run 0.1", "unmouse", "run 1" }) Game.Do(command);
            Assert.True(Game.Shown("AboutPage2"));
            Assert.Equal(-700f, Game.Find("AboutScrollView").GetComponent<RectTransform>().anchoredPosition.x, 0);
        }

        [Fact]
        public void FacebookButtonLogsInThenSharesTheTotalScore()
        {
            StringWriter output = Menu();
            // The score is set after Menu, so it is the value the share text must show.
            PlayerPrefs.SetInt("TOTAL_SCORE", 120);
            // The first click only logs in and shares nothing; the share comes from the second
            // click.
            Game.Click("FacebookButton", 0);
            Assert.True(FB.IsLoggedIn && FB.Shares.Count == 0);
            Game.Click("FacebookButton", 0);
            Assert.Equal(("Fly Me To The South", "My Total Score is: 120"), FB.Shares.Single());
            Assert.Contains("Success Response:\n{\"id\":\"post1\"}", output.ToString());

            // This run stores no TOTAL_SCORE after restarting, and the share is expected to have
            // an empty caption.
            Menu();
            Game.Click("FacebookButton", 0);
            Game.Click("FacebookButton", 0);
            Assert.Equal("", FB.Shares.Single().caption);
        }
    }
}
