/*
 * Carries one survey project as the app receives it; OfferwallItem's constructor copies Topic,
 * Identifier, End, BonusPointsComplete, Duration, Link and IntroText into a tile.
 */
using System;

namespace Norrorio.App.Models
{
    public class Project
    {
        public int ProjectID { get; set; }

        public int UserPollID { get; set; }

        public ProjectKind Kind { get; set; }

        public string Topic { get; set; }

        public string ProjectCategory { get; set; }

        public string Identifier { get; set; }

        public string Link { get; set; }

        public DateTime? Start { get; set; }

        public DateTime? End { get; set; }

        public int BonusPointsComplete { get; set; }

        public int BonusPointsScreened { get; set; }

        public int BonusPointsQuotaful { get; set; }

        public bool MobileCompatible { get; set; }

        public bool TabletCompatible { get; set; }

        /// <summary>
        /// Kept as text; OfferwallItem reads the part before a '-', so "10-15" becomes 10 and
        /// non-numeric text becomes 0.
        /// </summary>
        public string Duration { get; set; }

        public int? IconCode { get; set; }

        /// <summary>
        /// Give the Text to the Project-Survey
        /// </summary>
        public string IntroText { get; set; }

    }
}
