/*
 * Names an exchange option for balance texts; the JSON keys fID and fName fill ID and Name, while
 * ResKeyName keeps its own name.
 */
using Newtonsoft.Json;

namespace Norrorio.App.Models
{
    public class ExchangeOptionsForBalanceDetails
    {
        [JsonProperty("fID")]
        public int ID { get; set; }
        
        public string ResKeyName { get; set; }

        [JsonProperty("fName")]
        public string Name { get; set; }
    }
}
