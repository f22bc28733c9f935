/*
 * Community profile of a user: avatar, name, follower and follows counts, rank and its color,
 * follower and follows lists, mini surveys and badges.
 */
using System.Collections.Generic;

namespace Norrorio.App.Models
{
    public class UserFollowProfile
    {
        public string Avatar { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Nullable, so it can be true, false or unset.
        /// </summary>
        public bool? Follow { get; set; }

        public int Follower { get; set; }

        public int Follows { get; set; }

        public string Rank { get; set; }
        public string RankColor { get; set; }

        public List<UserFollower> UserFollower { get; set; }

        public List<UserFollower> UserFollows { get; set; }

        public List<UserFollowMiniSurvey> UserMiniSurvey { get; set; }
        public List<Badge> Badges { get; set; }
    }
}
