using System;
using System.Threading.Tasks;
using Norrorio.App.Models;
using Xamarin.Essentials;

namespace Norrorio.App.Code.Services
{
    /// <summary>
    /// Platform ad service (advertising ID and the ad SDK's gaming world), reached through
    /// DependencyService.
    /// </summary>
    public interface IAdService
    {
        Task<PermissionStatus> CheckStatus();

        Task<Guid> GetId();

        void InitGamingWorld(int userId, Gamingworld gamingworld);

        void OpenGamingworld(int userId, Guid adId, Gamingworld gamingworld);

        Task<PermissionStatus> RequestPermission();
    }
}
