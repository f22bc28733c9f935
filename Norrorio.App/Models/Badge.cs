namespace Norrorio.App.Models
{
    /// <summary>
    /// A badge a user has earned; Source is the image the pages bind ("Badge.Source").
    /// </summary>
    public class Badge
    {
        public int ID { get; set; }

        public string Name { get; set; }

        public string Source { get; set; }
    }
}
