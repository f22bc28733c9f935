/*
 * Connects the shared IAdService to the Android advertising ID and the Adjoe offerwall SDK, and is
 * registered through the Xamarin.Forms dependency service. CheckStatus and GetId read the
 * advertising ID on a worker thread and turn every failure into a fallback value (Denied or
 * Guid.Empty) instead of throwing. InitGamingWorld sets up the SDK with a user profile, and
 * OpenGamingworld asks that SDK for its offerwall intent; both swallow any exception.
 */
using System;
using System.Threading.Tasks;

using Android.App;
using Android.Content;
using Android.Icu.Util;

using Google.Ads.Identifier;

using IO.Adjoe.Sdk;

using Norrorio.App.Code.Services;
using Norrorio.App.Models;

using Xamarin.Essentials;
using Plugin.CurrentActivity;


[assembly: Xamarin.Forms.Dependency(typeof(Norrorio.App.Droid.Code.Services.AdService))]
namespace Norrorio.App.Droid.Code.Services
{
    public class AdService : IAdService
    {
        #region Implement

        public async Task<PermissionStatus> CheckStatus()
        {
            TaskCompletionSource<PermissionStatus> completionSource = new TaskCompletionSource<PermissionStatus>();


            // GetAdvertisingIdInfo blocks on a call into Google Play services, so it runs through
            // Task.Run rather than on the caller's thread. Any exception resolves the source as
            // Denied.
            await Task.Run(() =>
            {
                try
                {
                    AdvertisingIdClient.Info oCurrentAdvertisingIdClientInfo = AdvertisingIdClient.GetAdvertisingIdInfo(Application.Context);


                    // Limited tracking or an empty ID counts as denied.
                    if (!oCurrentAdvertisingIdClientInfo.IsLimitAdTrackingEnabled && !String.IsNullOrEmpty(oCurrentAdvertisingIdClientInfo.Id))
                    {
                        completionSource.TrySetResult(PermissionStatus.Granted);
                    }
                    else
                    {
                        completionSource.TrySetResult(PermissionStatus.Denied);
                    }
                }
                catch (Exception)
                {
                    completionSource.TrySetResult(PermissionStatus.Denied);
                }
            });


            return await completionSource.Task;
        }


        /// <summary>
        /// Returns the advertising ID as a Guid, or Guid.Empty when the ID is empty, cannot be
        /// parsed as a Guid, or the lookup throws.
        /// </summary>
        public async Task<Guid> GetId()
        {
            TaskCompletionSource<Guid> completionSource = new TaskCompletionSource<Guid>();


            await Task.Run(() =>
            {
                try
                {
                    AdvertisingIdClient.Info oCurrentAdvertisingIdInfo = AdvertisingIdClient.GetAdvertisingIdInfo(Android.App.Application.Context);


                    if (!String.IsNullOrEmpty(oCurrentAdvertisingIdInfo.Id))
                    {
                        completionSource.TrySetResult(Guid.Parse(oCurrentAdvertisingIdInfo.Id));
                    }
                    else
                    {
                        completionSource.TrySetResult(Guid.Empty);
                    }
                }
                catch
                {
                    completionSource.TrySetResult(Guid.Empty);
                }
            });


            return await completionSource.Task;
        }


        public void InitGamingWorld(int userId, Norrorio.App.Models.Gamingworld gamingworld)
        {
            try
            {
                // Init runs only while the SDK reports it is not initialized, so later calls with
                // different data leave the first profile in place. Gender is matched
                // case-sensitively: only exactly "male" or "female" get a specific value, and
                // anything else becomes Unknown.
                if (!Adjoe.IsInitialized)
                {
                    // Gender
                    AdjoeGender currentAdjoeGender = gamingworld.Gender.Equals("male") ? AdjoeGender.Male : gamingworld.Gender.Equals("female") ? AdjoeGender.Female : AdjoeGender.Unknown;


                    Java.Util.Date currentJavaDateOfBirth = null;
                    
                    // The birth date is approximated from the age. The year is set to the current
                    // year minus Age, the month to 0 (January) and the day to 1, while the time of
                    // day stays at now. For Age 30 this gives January 1 of the year thirty years
                    // before the current one.
                    Calendar oCurrentCalendar = Calendar.Instance;
                    oCurrentCalendar.Set(CalendarField.Year, DateTime.Now.Year - gamingworld.Age);
                    oCurrentCalendar.Set(CalendarField.Month, 0);
                    oCurrentCalendar.Set(CalendarField.DayOfMonth, 1);
                    currentJavaDateOfBirth = oCurrentCalendar.Time;


                    // Options
                    Adjoe.Options currentOptions = new Adjoe.Options()
                        .SetUserProfile(new AdjoeUserProfile(currentAdjoeGender, currentJavaDateOfBirth))
                        .SetApplicationProcessName("com.norrorio.app")
                        .SetUserId(userId.ToString());


                    // Init
                    Adjoe.Init(Application.Context, gamingworld.PlaytimeHash, currentOptions, new AdjoeInitialisationListener());
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Starts the SDK's offerwall activity from the current foreground activity; any exception,
        /// for example when there is no current activity, is dropped silently.
        /// </summary>
        public void OpenGamingworld(int userId, System.Guid adId, Norrorio.App.Models.Gamingworld gamingworld)
        {
            try
            {
                // Open the offerwall activity
                Intent oCurrentOfferwallIntent = Adjoe.GetOfferwallIntent(Application.Context);
                Xamarin.Essentials.Platform.CurrentActivity.StartActivity(oCurrentOfferwallIntent);
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Shows no prompt and returns the same status as CheckStatus.
        /// </summary>
        public Task<PermissionStatus> RequestPermission()
        {
            return CheckStatus();
        }

        #endregion
    }
}
