/*
 * Declares only signatures, so how permissions, GPS state and geofence registration behave is up
 * to the platform implementation behind it.
 */
using Norrorio.App.Models;

namespace Norrorio.App.Code.Services
{
    /// <summary>
    /// Platform geofencing of the user's geo spots, reached through DependencyService.
    /// </summary>
    public interface IGeoSpotService
    {
        /// <summary>
        /// LengthOfStay is nullable, so a caller may pass no stay length at all.
        /// </summary>
        bool AddGeofence(int GeoSpotID, double Latitude, double Longitude, int Radius, int ExpirationDuration, int? LengthOfStay, GeoSpotState TriggerState);

        bool CheckPermissions();

        void RequestPermissions();

        void RemoveGeoSpots();

        bool GPSIsEnabled();

        bool IsAvailable();

        /// <summary>
        /// Callers that omit the argument pass true.
        /// </summary>
        bool UpdateGeoSpots(bool SendNotificationOnFailure = true);

        void ShowGeoSpotNotification();
    }
}
