// Stand-in for Google Play Games, a sign-in service: there is no account here, so sign-in answers false,
// and each achievement or score report is written to the log with its id and value.
using System;
using GooglePlayGames.BasicApi;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        private static PlayGamesPlatform instance;

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public ILocalUser localUser
        {
            get { return this; }
        }

        public bool authenticated
        {
            get { return false; }
        }

        /// <summary>
        /// Unlike the real service, no sign-in is attempted: authenticated stays false and the
        /// callback always gets false.
        /// </summary>
        public void Authenticate(Action<bool> callback)
        {
            Authenticate(callback, false);
        }

        public void Authenticate(Action<bool> callback, bool silent)
        {
            Debug.Log("Google Play Games: no account, not signed in");
            callback(false);
        }

        /// <summary>
        /// Reports are only logged here, never sent, and both report methods always answer false.
        /// </summary>
        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Debug.Log("Google Play Games: achievement " + achievementID + " " + progress);
            callback(false);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            Debug.Log("Google Play Games: score " + score + " on " + board);
            callback(false);
        }
    }
}
