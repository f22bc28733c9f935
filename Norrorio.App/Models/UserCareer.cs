using System.Collections.Generic;
namespace Norrorio.App.Models
{
    public class MyUserCommunity
    {
        /// <summary>
        /// Counts start at 0 and the lists start empty, so a community that has not loaded shows
        /// nothing instead of hitting null.
        /// </summary>
        public MyUserCommunity()
        {
            FollowerCount = 0;
            FollowsCount = 0;
            Follower = new List<UserFollower>();
            Follows = new List<UserFollower>();
            RecommendedFollows = new List<UserFollower>();
        }
        public bool CommunityConsent { get; set; }

        /// <summary>
        /// Amount of loaded users at ones.
        /// </summary>
        public int SearchPageSize { get; set; }

        public int FollowerCount { get; set; }
        public int FollowsCount { get; set; }

        public List<UserFollower> Follower { get; set; } //Die anderen User, welche mir folgen
        public List<UserFollower> Follows { get; set; } //Die anderen User, welchen ich folge
        public List<UserFollower> RecommendedFollows { get; set; } //Die anderen User, welchen ich vorgeschlagen bekomme
    }
    /// <summary>
    /// Rank details for the career view, with colours held as strings. Badges has no default, so it
    /// can be null.
    /// </summary>
    public class UserCareer
    {
        public int Rank { get; set; }
        public string Rankname { get; set; }
        public string NextRankname { get; set; }
        public int Rankprogress { get; set; }
        public string RankColor { get; set; }
        public string RankTextColor { get; set; }
        public string CareerTip { get; set; }

        public List<Badge> Badges { get; set; }
    }
}
