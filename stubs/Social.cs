// Stand-in for the sign-in and achievement service (UnityEngine.Social and GooglePlayGames): no
// such service here. Authenticate calls back at once, signed in with the name that the SOCIAL_USER
// environment variable gives, not signed in when it gives none.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        public static readonly List<string> reported = new List<string>();
        public static readonly SocialPlatforms.LocalUser localUser = new SocialPlatforms.LocalUser();

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            reported.Add(achievementID);
            callback(true);
        }

        public static void ShowAchievementsUI() => Console.WriteLine("achievements: " + string.Join(", ", reported));
    }
}

namespace UnityEngine.SocialPlatforms
{
    public class LocalUser
    {
        public string userName = "";
        public bool authenticated;

        public void Authenticate(Action<bool> callback)
        {
            userName = Environment.GetEnvironmentVariable("SOCIAL_USER") ?? "";
            authenticated = userName != "";
            callback(authenticated);
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform
    {
        public static PlayGamesPlatform Activate() => new PlayGamesPlatform();
        // No image service here.
        public string GetUserImageUrl() => "";
    }
}
