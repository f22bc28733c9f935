/*
 * Plain data holder for a country: numeric ID, name, local name and RecourceName.
 */
using System;

namespace Norrorio.App.Code
{
    public class Country
    {

        public Int32 ID { get; set; }
        public String Name { get; set; }
        public String LocalName { get; set; }
        public String RecourceName { get; set; }

    }
}
