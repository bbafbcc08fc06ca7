// Stand-in for Unity's Social API and the Google Play Games platform (a sign-in service, not
// rebuilt): sign-in succeeds unless Offline is set; a leaderboard's scores are read from the file
// that LeaderboardFile names (lines "userID<TAB>userName<TAB>score") plus every score reported in
// this run. Like the real service, each call answers later: on a frame after the one it was made
// in (through the engine's frame loop). Each answer is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
    /// <summary>
    /// Only AllTime and Global exist here; Unity's TimeScope also has Today and Week, and its
    /// UserScope has FriendsOnly.
    /// </summary>
    public enum TimeScope { AllTime }
    public enum UserScope { Global }

    public interface IUserProfile { string userName { get; } string id { get; } }
    public interface ILocalUser : IUserProfile
    {
        void Authenticate(Action<bool> callback);
        bool authenticated { get; }
    }
    public interface IScore { long value { get; } string userID { get; } }
    public interface ILeaderboard
    {
        string id { get; set; }
        TimeScope timeScope { get; set; }
        UserScope userScope { get; set; }
        IScore[] scores { get; }
        void LoadScores(Action<bool> callback);
    }
}

namespace UnityEngine
{
    public static class Social
    {
        public static ILocalUser localUser { get { return GooglePlayGames.PlayGamesPlatform.Instance.LocalUser; } }
        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.ReportScore(score, board, callback);
        }
        public static void LoadUsers(string[] userIDs, Action<IUserProfile[]> callback)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.LoadUsers(userIDs, callback);
        }
    }
}

namespace GooglePlayGames
{
    using UnityEngine;

    public class PlayGamesPlatform
    {
        /// <summary>Settings: sign-in fails while Offline; the board's scores file; the local player.</summary>
        public static bool Offline;
        public static string LeaderboardFile;
        public static string LocalUserId = "local_player";
        public static string LocalUserName = "You";

        static PlayGamesPlatform instance = new PlayGamesPlatform();
        public static PlayGamesPlatform Instance { get { return instance; } }
        /// <summary>
        /// Activate only prints here; the real one makes Play Games the platform behind Social,
        /// while this Social forwards to PlayGamesPlatform whether or not Activate was called.
        /// </summary>
        public static void Activate() { Debug.Log("PlayGames: activated"); }
        /// <summary>Forgets the sign-in, the scores reported and the answers not yet given (a new run of the game).</summary>
        public static void Reset() { instance = new PlayGamesPlatform(); answers.Clear(); }

        static readonly List<(int frame, Action answer)> answers = new List<(int, Action)>();
        static PlayGamesPlatform() { Engine.AfterFrame += dt => Answer(); }

        /// <summary>Gives the answer at the end of a later frame than this one.</summary>
        static void Later(Action answer) { answers.Add((Time.frameCount, answer)); }

        static void Answer()
        {
            foreach (var a in answers.Where(a => a.frame < Time.frameCount).ToList())
            {
                answers.Remove(a);
                try { a.answer(); }
                catch (Exception e) { Debug.LogException(e); }
            }
        }

        internal readonly LocalPlayer LocalUser;
        readonly Dictionary<string, long> reported = new Dictionary<string, long>();
        PlayGamesPlatform() { LocalUser = new LocalPlayer(); }

        public ILeaderboard CreateLeaderboard() { return new Board(); }

        internal void ReportScore(long score, string board, Action<bool> callback)
        {
            Later(() =>
            {
                bool ok = LocalUser.authenticated && !Offline;
                Debug.Log("PlayGames: report score " + score + " to " + board + (ok ? "" : " failed"));
                if (ok && (!reported.TryGetValue(LocalUserId, out long old) || score > old)) reported[LocalUserId] = score;
                callback?.Invoke(ok);
            });
        }

        List<(string id, string name, long score)> Entries()
        {
            var entries = new Dictionary<string, (string id, string name, long score)>();
            if (LeaderboardFile != null && File.Exists(LeaderboardFile))
                foreach (string line in File.ReadAllLines(LeaderboardFile))
                {
                    string[] p = line.Split('\t');
                    if (p.Length == 3 && long.TryParse(p[2], out long s)) entries[p[0]] = (p[0], p[1], s);
                }
            foreach (var r in reported)
                if (!entries.TryGetValue(r.Key, out var e) || r.Value > e.score) entries[r.Key] = (r.Key, r.Key == LocalUserId ? LocalUserName : r.Key, r.Value);
            return entries.Values.OrderByDescending(e => e.score).ToList();
        }

        internal void LoadUsers(string[] ids, Action<IUserProfile[]> callback)
        {
            Later(() =>
            {
                var names = Entries().ToDictionary(e => e.id, e => e.name);
                Debug.Log("PlayGames: load " + ids.Length + " users");
                callback(ids.Select(id => (IUserProfile)new Profile(id, names.TryGetValue(id, out string n) ? n : id)).ToArray());
            });
        }

        class Profile : IUserProfile
        {
            public Profile(string id, string name) { this.id = id; userName = name; }
            public string id { get; }
            public string userName { get; }
        }

        internal class LocalPlayer : ILocalUser
        {
            public bool authenticated { get; private set; }
            public string id { get { return authenticated ? LocalUserId : ""; } }
            public string userName { get { return authenticated ? LocalUserName : ""; } }
            public void Authenticate(Action<bool> callback)
            {
                Later(() =>
                {
                    authenticated = !Offline;
                    Debug.Log("PlayGames: sign-in " + (authenticated ? "succeeded" : "failed (offline)"));
                    callback(authenticated);
                });
            }
        }

        class Score : IScore
        {
            public long value { get; set; }
            public string userID { get; set; }
        }

        class Board : ILeaderboard
        {
            public string id { get; set; }
            public TimeScope timeScope { get; set; }
            public UserScope userScope { get; set; }
            public IScore[] scores { get; private set; } = new IScore[0];
            public void LoadScores(Action<bool> callback)
            {
                Later(() =>
                {
                    // The board's id, timeScope and userScope are ignored, so every board gets the
                    // same entries: the file's lines plus this run's reported scores, highest
                    // first, one per user.
                    bool ok = Instance.LocalUser.authenticated && !Offline;
                    if (ok) scores = Instance.Entries().Select(e => (IScore)new Score { value = e.score, userID = e.id }).ToArray();
                    Debug.Log("PlayGames: load scores of " + id + (ok ? ": " + scores.Length : " failed"));
                    callback(ok);
                });
            }
        }
    }
}
