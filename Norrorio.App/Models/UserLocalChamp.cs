namespace Norrorio.App.Models
{
    /// <summary>
    /// The local champ near the user (Champ null when nobody leads) with the champ's and the
    /// user's own mini survey participants.
    /// </summary>
    public class UserLocalChamp
    {
        public UserFollower Champ { get; set; }

        public int Participants { get; set; }

        public int OwnParticipants { get; set; }
    }
}
