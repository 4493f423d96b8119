// Stand-in for the Google Play Games plugin's PlayGamesPlatform: a plain stand-in for the phone's
// Google Play Games service. There is no Google account on this machine, so signing in fails
// unless a test set one up with AddTestAccount(). Scores and achievements reported by a
// signed-in user are kept (ReportedScores, ReportedProgress). Every phone action prints a line.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames {
    public class PlayGamesPlatform : ISocialPlatform {
        static readonly PlayGamesPlatform instance = new PlayGamesPlatform();
        static readonly PlayGamesLocalUser user = new PlayGamesLocalUser();
        static bool hasAccount;
        static bool signedIn;
        static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
        static readonly Dictionary<string, double> progress = new Dictionary<string, double>();

        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void Hook() {
            Engine.OnReset += ResetState;
        }

        static void ResetState() {
            hasAccount = false;
            signedIn = false;
            scores.Clear();
            progress.Clear();
        }

        PlayGamesPlatform() {
        }

        public static PlayGamesPlatform Instance {
            get { return instance; }
        }

        // Makes Google Play Games the platform behind UnityEngine.Social.
        public static PlayGamesPlatform Activate() {
            Social.Active = instance;
            return instance;
        }

        // Test hook: a Google account is now set up on the phone, so signing in succeeds.
        public static void AddTestAccount() {
            hasAccount = true;
        }

        // Test views: board -> last score reported, achievement -> last progress reported.
        public static IReadOnlyDictionary<string, long> ReportedScores {
            get { return scores; }
        }

        public static IReadOnlyDictionary<string, double> ReportedProgress {
            get { return progress; }
        }

        public ILocalUser localUser {
            get { return user; }
        }

        public void ShowLeaderboardUI() {
            if (signedIn) {
                Engine.Print("PHONE: Google Play Games shows the leaderboards");
            } else {
                Engine.Print("PHONE: Google Play Games cannot show the leaderboards: not signed in");
            }
        }

        public void ShowAchievementsUI() {
            if (signedIn) {
                Engine.Print("PHONE: Google Play Games shows the achievements");
            } else {
                Engine.Print("PHONE: Google Play Games cannot show the achievements: not signed in");
            }
        }

        public void SignOut() {
            signedIn = false;
            Engine.Print("PHONE: Google Play Games signed out");
        }

        public void ReportScore(long score, string board, Action<bool> callback) {
            bool ok = signedIn;
            if (ok) {
                scores[board] = score;
                Engine.Print("PHONE: Google Play Games leaderboard " + board + " gets score " + score);
            } else {
                Engine.Print("PHONE: Google Play Games did not send score " + score + " to " + board + ": not signed in");
            }
            if (callback != null) {
                callback(ok);
            }
        }

        public void ReportProgress(string achievementID, double value, Action<bool> callback) {
            bool ok = signedIn;
            if (ok) {
                progress[achievementID] = value;
                Engine.Print("PHONE: Google Play Games achievement " + achievementID + " at " + value + "%");
            } else {
                Engine.Print("PHONE: Google Play Games did not send achievement " + achievementID + ": not signed in");
            }
            if (callback != null) {
                callback(ok);
            }
        }

        class PlayGamesLocalUser : ILocalUser {
            public bool authenticated {
                get { return signedIn; }
            }

            // Answers at once: true when an account is set up on the phone, else false.
            public void Authenticate(Action<bool> callback) {
                if (hasAccount) {
                    signedIn = true;
                    Engine.Print("PHONE: Google Play Games signed in");
                } else {
                    Engine.Print("PHONE: Google Play Games sign-in failed: no Google account on this phone");
                }
                if (callback != null) {
                    callback(signedIn);
                }
            }
        }
    }
}
