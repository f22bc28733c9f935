using System.Collections.Generic;

namespace Norrorio.App.Models
{
    /// <summary>
    /// Ein paar Werte die nur 1 Mal pro Session gebraucht werden..
    /// </summary>
    public class SloganCheckList
    {
        /// <summary>
        /// Both lists start empty, so a response that omits either one still yields an empty list.
        /// </summary>
        public SloganCheckList()
        {
            Slogans = new List<SloganCheck>();
            Dimensions = new List<Dimension>();
        }

        public List<SloganCheck> Slogans { get; set; }
        public List<Dimension> Dimensions { get; set; }

    }
}
