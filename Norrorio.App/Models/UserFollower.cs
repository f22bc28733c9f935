/*
 * One user entry in follower lists, with an ID, avatar, name and an optional follow flag.
 */
namespace Norrorio.App.Models
{
    public class UserFollower
    {
        public int ID { get; set; }

        public string Avatar { get; set; }

        public string Name { get; set; }

        public bool? Follow { get; set; }
    }
}
