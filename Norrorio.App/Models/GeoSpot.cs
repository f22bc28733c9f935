namespace Norrorio.App.Models
{
    /// <summary>
    /// A place whose geofence the phone watches: a circle of Radius metres, kept for Expiration
    /// milliseconds, reported on TriggerState (LengthOfStay: after LengthOfStay minutes inside).
    /// </summary>
    public class GeoSpot
    {
        public int ID { get; set; }

        public double Latitude { get; set; }

        public double Longitude { get; set; }

        public int Radius { get; set; }

        public long Expiration { get; set; }

        public int? LengthOfStay { get; set; }

        public GeoSpotState TriggerState { get; set; }
    }
}
