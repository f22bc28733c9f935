/*
 * Names one mini survey by ID; UserFollowProfile holds lists of these.
 */
namespace Norrorio.App.Models
{
    public class UserFollowMiniSurvey
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
