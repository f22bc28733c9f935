/*
 * Contract for the platform push service: registration, availability and permission checks, the
 * notification channel and notification display, and the device's push ID, which is fetched
 * asynchronously.
 */
using System.Threading.Tasks;

namespace Norrorio.App.Code.Services
{
    /// <summary>
    /// Platform push service, reached through DependencyService.
    /// </summary>
    public interface IPushService
    {
        void Register();

        bool IsPushServiceAvailable();

        void CheckAndRequestPermission();

        void CreateNotificationChannel();

        bool IsUserResolvableError(out string Message);

        void ShowNotification(string Title, string Body);

        Task<string> GetPushDeviceID();
    }
}
