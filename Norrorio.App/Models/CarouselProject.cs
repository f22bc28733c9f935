using Newtonsoft.Json; 

namespace Norrorio.App.Models
{
    /// <summary>
    /// Carousel entry read from the compact JSON keys LNK, LOI, BP, PP and SP. Renaming the
    /// properties keeps these wire names.
    /// </summary>
    public class CarouselProject
    {
        /// <summary>
        /// Link
        /// </summary>
        [JsonProperty("LNK")]
        public string Link { get; set; }

        /// <summary>
        /// LOI
        /// </summary>
        [JsonProperty("LOI")]
        public string Duration { get; set; }

        /// <summary>
        /// BP
        /// </summary>
        [JsonProperty("BP")]
        public int BonusPoints { get; set; }

        /// <summary>
        /// PP
        /// </summary>
        [JsonProperty("PP")]
        public int PartnerPriority { get; set; }

        /// <summary>
        /// SP
        /// </summary>
        [JsonProperty("SP")]
        public int SurveyPriority { get; set; }

    }
}
