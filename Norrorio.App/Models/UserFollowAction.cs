/*
 * Pairs a user ID with a follow flag for one follow action.
 */
namespace Norrorio.App.Models
{
    public class UserFollowAction
    {
        public int UserID { get; set; }

        public bool Follow { get; set; }
    }
}
