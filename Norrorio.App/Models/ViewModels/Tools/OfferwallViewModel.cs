using System;
using System.Threading.Tasks;
using System.Windows.Input;
using ResourcesApp;
using Xamarin.Essentials;
using Xamarin.Forms;

namespace Norrorio.App.Models.ViewModels.Tools
{
    /// <summary>
    /// One offer: its icon (the gamepad glyph when it has none), the link it opens and, when it
    /// has one, its support link. A link that cannot be opened shows the app error.
    /// </summary>
    public class OfferwallViewModel : ViewModelBase
    {
        private OfferwallOffer _Offer;
        private bool _ShowImage;
        private string _Error;

        public OfferwallOffer Offer { get => _Offer; set => Set(ref _Offer, value); }
        public bool ShowImage { get => _ShowImage; set => Set(ref _ShowImage, value); }
        public string Error { get => _Error; set => Set(ref _Error, value); }

        public ICommand SupportCommand { get; }
        public ICommand OpenOfferCommand { get; }

        public OfferwallViewModel()
        {
            SupportCommand = new Command(async () => await Open(Offer?.SupportLink));
            OpenOfferCommand = new Command(async () => await Open(Offer?.Link));
        }

        public void Init(OfferwallOffer Offer)
        {
            this.Offer = Offer;
            ShowImage = !string.IsNullOrEmpty(Offer.Icon);
        }

        private async Task Open(string Link)
        {
            Error = "";
            try
            {
                await Browser.OpenAsync(new Uri(Link));
            }
            catch (Exception)
            {
                Error = AppEntries.TEXT_AppError;
            }
        }
    }
}
