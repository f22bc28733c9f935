namespace Norrorio.App.Models
{
    /// <summary>
    /// What the ad SDK's gaming world is opened with: the user's gender ("male", "female" or
    /// other), age and the SDK key (PlaytimeHash).
    /// </summary>
    public class Gamingworld
    {
        public string Gender { get; set; }

        public int Age { get; set; }

        public string PlaytimeHash { get; set; }
    }
}
