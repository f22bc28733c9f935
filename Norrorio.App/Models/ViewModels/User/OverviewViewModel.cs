/*
 * Builds the overview's tile list from several server sources in turn: current interviews, partner
 * surveys from each partner link, two fixed tool tiles, offers, ads and a gaming world entry. The
 * list is shown once all requests have finished. Each source is added only when its answer
 * succeeded with status 200, so a failing source just leaves its tiles out. A tap opens a tile's
 * page, its link in the browser or, for the gaming world, the ad SDK's offerwall once the
 * advertising permission is granted. The same load also decides the complete-profile banner and
 * the review prompt.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Net;
using System.Threading.Tasks;
using System.Windows.Input;
using Norrorio.App.Code;
using Norrorio.App.Code.Controller;
using Norrorio.App.Code.Services;
using Plugin.StoreReview;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.User
{
    /// <summary>
    /// The overview: tiles of the user's current interviews and partner surveys, the
    /// complete-profile banner and the app review prompt.
    /// </summary>
    public class OverviewViewModel : ViewModelBase
    {
        private bool _ShowLoading, _ShowSurveys, _ShowCompleteProfileInfo, _ShowAppReview;

        // Set while the tiles load: showing the loading state makes the RefreshView run
        // RefreshCommand, which must not load a second time.
        private bool Loading;

        public ObservableCollection<OfferwallItem> Surveys { get; } = new ObservableCollection<OfferwallItem>();
        public bool ShowLoading { get => _ShowLoading; set => Set(ref _ShowLoading, value); }
        public bool ShowSurveys { get => _ShowSurveys; set => Set(ref _ShowSurveys, value); }
        public bool ShowCompleteProfileInfo { get => _ShowCompleteProfileInfo; set => Set(ref _ShowCompleteProfileInfo, value); }
        public bool ShowAppReview { get => _ShowAppReview; set => Set(ref _ShowAppReview, value); }

        public ICommand RefreshCommand { get; }
        public ICommand SurveyItemTapCommand { get; }
        public ICommand CompleteProfileCommand { get; }
        public ICommand AppReviewLaterCommand { get; }
        public ICommand OpenAppReviewCommand { get; }

        public OverviewViewModel()
        {
            RefreshCommand = new Command(InitOverview);
            SurveyItemTapCommand = new Command<OfferwallItem>(async Item => await OpenItem(Item));
            CompleteProfileCommand = new Command(async () => await App.CurrentNavigation.PushAsync(new Pages.User.AccountPage()));
            // Only hides the prompt for now: nothing is saved, so the next load shows it again.
            AppReviewLaterCommand = new Command(() => ShowAppReview = false);
            OpenAppReviewCommand = new Command(() =>
            {
                // Saved so that later loads keep the prompt hidden.
                Preferences.Set("AppReviewAnswered", true);
                ShowAppReview = false;
                CrossStoreReview.Current.RequestReview(false);
            });
        }

        public async void InitOverview()
        {
            if (Loading)
                return;
            Loading = true;
            ShowLoading = true;
            ShowCompleteProfileInfo = UserStates.ShortReg.Contains(await AuthenticationController.GetCurrentUserStateID());
            ShowAppReview = !Preferences.Get("AppReviewAnswered", false);

            var Items = new List<OfferwallItem>();
            var Interviews = await UserController.GetCurrentInterviewsAsync();
            if (Interviews.Success && Interviews.StatusCode == HttpStatusCode.OK)
                Items.AddRange(Interviews.Data.Select(x => new OfferwallItem(x)));

            var Links = await CarouselController.GetPartnerLinks();
            if (Links.Success && Links.StatusCode == HttpStatusCode.OK)
            {
                foreach (var Link in Links.Data)
                {
                    // Partners are asked one after another in the order of the links, each awaited
                    // before the next.
                    var Partner = await CarouselController.GetPartnerSurveys(new Uri(Link));
                    if (Partner.Success && Partner.StatusCode == HttpStatusCode.OK)
                        Items.AddRange(Partner.Data.Where(x => x.BonusPoints > 0).OrderByDescending(x => x.BonusPoints).Select(x => new OfferwallItem(x)));
                }
            }

            // The slogan check and BRANDPulse load their slogans / brands themselves.
            Items.Add(new OfferwallItem { Title = ResourcesApp.AppEntries.LABEL_SloganCheck, PageType = typeof(Pages.Tools.SloganCheckPage), PagePayload = new SloganCheckViewModel() });
            Items.Add(new OfferwallItem { Title = ResourcesApp.AppEntries.LABEL_BRANDPulse, PageType = typeof(Pages.Tools.BRANDPulsePage), PagePayload = new BRANDPulseViewModel() });
            // Offers and ads open their own page.
            var Offers = await OfferwallController.GetOffers();
            if (Offers.Success && Offers.StatusCode == HttpStatusCode.OK)
                Items.AddRange(Offers.Data.Select(x => new OfferwallItem { Category = OfferwallItemCategory.Points, Title = x.Name, Points = x.Bonuspoints, Icon = x.Icon, Description = x.Description, PageType = typeof(Pages.Tools.OfferwallPage), PagePayload = x }));
            var Ads = await AdTrackController.GetAds();
            if (Ads.Success && Ads.StatusCode == HttpStatusCode.OK)
                Items.AddRange(Ads.Data.Select(x => new OfferwallItem { Title = x.Subject, Description = x.IntroText, PageType = typeof(Pages.Tools.AdTrackPage), PagePayload = x }));
            // The ad SDK's gaming world opens the SDK's offerwall, for users the server gives one.
            var Gaming = await OfferwallController.GetGamingworld();
            if (Gaming.Success && Gaming.StatusCode == HttpStatusCode.OK)
                Items.Add(new OfferwallItem { Title = ResourcesApp.AppEntries.LABEL_Gamingworld, PagePayload = Gaming.Data });

            // The list is swapped only here, so the old tiles stay on screen until every request
            // above has returned.
            Surveys.Clear();
            foreach (var Item in Items)
                Surveys.Add(Item);
            // The two tool tiles are added on every load, so after a finished load this is true.
            ShowSurveys = Surveys.Count > 0;
            ShowLoading = false;
            // Cleared last, so a refresh during the load is ignored until the tiles are in place.
            Loading = false;
        }

        private async Task OpenItem(OfferwallItem Item)
        {
            var Navigation = App.CurrentNavigation;
            // The branches go by precedence: a page type wins over a link, and the gaming world
            // payload is checked last.
            if (Item.PageType != null)
                await Navigation.PushAsync((Page)Activator.CreateInstance(Item.PageType, Item.PagePayload));
            else if (!string.IsNullOrEmpty(Item.Link))
                await Browser.OpenAsync(Item.Link);
            else if (Item.PagePayload is Gamingworld Gamingworld)
                await OpenGamingworld(Gamingworld);
        }

        /// <summary>
        /// Opens the gaming world once the advertising ID may be used: the SDK is set up with the
        /// user's values, then shows its offerwall.
        /// </summary>
        private static async Task OpenGamingworld(Gamingworld Gamingworld)
        {
            var AdService = DependencyService.Get<IAdService>();
            // The request runs only when the current status is not granted; a refusal at either
            // step ends here without opening anything.
            if (await AdService.CheckStatus() != PermissionStatus.Granted && await AdService.RequestPermission() != PermissionStatus.Granted)
                return;
            var UserID = await AuthenticationController.GetCurrentUserID();
            var AdID = await AdService.GetId();
            // The SDK is initialised with the user's ID before its offerwall opens with the same
            // ID and the advertising ID.
            AdService.InitGamingWorld(UserID, Gamingworld);
            AdService.OpenGamingworld(UserID, AdID, Gamingworld);
        }
    }
}
