/*
 * Plain data holder for a start time, a country list, a preferred country value and two age
 * bounds; the constructor sets its defaults.
 */
using System;
using System.Collections.Generic;
using Norrorio.App.Code;

namespace Norrorio.App.Models
{
    public class RegistrationInfo
    {
        public RegistrationInfo()
        {
            Countries = new List<Country>();
            // -1 means no preferred country. Countries starts empty rather than null.
            PreferredCountry = -1;
        }
        public DateTime RegStart { get; set; }
        public List<Country> Countries { get; set; }
        public int PreferredCountry { get; set; }

        /// <summary>
        /// MinAge and MaxAge stay 0 until set.
        /// </summary>
        public int MinAge { get; set; }
        public int MaxAge { get; set; }
    }
}
