using System;
using System.Collections.Generic;

namespace Norrorio.App.Models
{
    /// <summary>
    /// Progress challenges count up to Target; ranking challenges rank their participants and
    /// give the badge to the first Target places once they have ended.
    /// </summary>
    public enum ChallengeType
    {
        Progress,
        Ranking
    }

    /// <summary>
    /// A challenge as the user sees it: CurrentValue is the user's count, on a ranking the user's
    /// place; IsRegistered once accepted. Ranking is sent only with the leaderboard.
    /// </summary>
    public class Challenge
    {
        public int ID { get; set; }

        public Badge Badge { get; set; }

        public string Header { get; set; }

        public string Subheader { get; set; }

        public DateTime Enddate { get; set; }

        public ChallengeType Type { get; set; }

        public int Target { get; set; }

        public int CurrentValue { get; set; }

        public bool IsRegistered { get; set; }

        public bool BadgeClaimed { get; set; }

        public List<ChallengeRank> Ranking { get; set; }

        public bool IsProgressType => Type == ChallengeType.Progress;

        public bool IsRankingType => Type == ChallengeType.Ranking;

        public bool IsEnded => Enddate < DateTime.Now;

        /// <summary>
        /// The bar's share from 0 to 1: 3 of 10 gives 0.3; past the target it stays full.
        /// </summary>
        public double Progress => Target > 0 ? Math.Min(1d, (double)CurrentValue / Target) : 0d;

        public bool IsCompleted => IsRegistered && (IsRankingType ? IsEnded && CurrentValue <= Target : CurrentValue >= Target);

        public bool IsClaimable => IsCompleted && !BadgeClaimed;

        /// <summary>
        /// The three sections: available to accept, accepted and running, past (ended or its
        /// badge claimed).
        /// </summary>
        public bool IsAvailable => !IsRegistered && !IsEnded;

        public bool IsPast => IsEnded || BadgeClaimed;

        public bool IsAccepted => IsRegistered && !IsPast;
    }

    /// <summary>
    /// One row of a challenge's leaderboard.
    /// </summary>
    public class ChallengeRank
    {
        public int UserID { get; set; }

        public string Name { get; set; }

        public string Avatar { get; set; }

        public int Place { get; set; }

        public int Value { get; set; }
    }
}
