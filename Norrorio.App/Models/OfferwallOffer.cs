namespace Norrorio.App.Models
{
    /// <summary>
    /// Offer shown on the offerwall. Icon holds a Font Awesome name, and Link is where the user is
    /// redirected.
    /// </summary>
    public class OfferwallOffer
    {
        public int ID { get; set; }

        /// <summary>
        /// Fontawesome
        /// </summary>
        public string Icon { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Text
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Redirect Link
        /// </summary>
        public string Link { get; set; }

        public int Bonuspoints { get; set; }

        /// <summary>
        /// Payback description link 
        /// </summary>
        public string SupportLink { get; set; }

    }
}
