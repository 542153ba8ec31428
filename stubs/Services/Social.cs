// Stand-in for UnityEngine.Social, the engine's bridge to the platform's game service (Google Play Games on
// the phone; not here). No sign-in service exists, so the local user is never authenticated: a report is
// recorded in Reports and its callback gets false, as Unity answers when nobody is signed in.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>A progress report the game made (achievement id and percent).</summary>
        public class ProgressReport
        {
            public readonly string AchievementID;
            public readonly double Progress;

            public ProgressReport(string achievementID, double progress)
            {
                AchievementID = achievementID;
                Progress = progress;
            }
        }

        public static readonly List<ProgressReport> Reports = new List<ProgressReport>();

        /// <summary>No sign-in service: the local user never authenticates.</summary>
        internal static bool LocalUserAuthenticated
        {
            get { return false; }
        }

        public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            Reports.Add(new ProgressReport(achievementID, progress));
            if (callback != null) callback(LocalUserAuthenticated);
        }
    }
}
