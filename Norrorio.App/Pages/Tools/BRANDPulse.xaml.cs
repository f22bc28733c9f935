using System;
using System.Collections.Generic;
using MLToolkit.Forms.SwipeCardView.Core;
using Norrorio.App.Code.Controller;
using Norrorio.App.Models;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Pages.Tools
{
    /// <summary>
    /// BRANDPulse: swipe the brand cards (right yes, left no), then rate each brand on the
    /// dimensions and send the votes. The field SwipeCardView is named like its type.
    /// </summary>
    public partial class BRANDPulsePage : ContentPage
    {
        private readonly BRANDPulseViewModel ViewModel;
        private readonly List<BRANDPulseDimensionVote> Votes = new List<BRANDPulseDimensionVote>();
        private List<Dimension> Dimensions;
        private int CurrentBrand;
        private bool Started;

        public BRANDPulsePage(BRANDPulseViewModel ViewModel)
        {
            InitializeComponent();
            BindingContext = this.ViewModel = ViewModel;

            // A tap on the brand image shows it enlarged; a tap on the popup closes it.
            var OpenImage = new TapGestureRecognizer();
            OpenImage.Tapped += (s, e) =>
            {
                imgNXTPopUpBrandName.Text = lblBPNXTName.Text;
                imgNXTPopUpBrandImage.Source = imgBPNXTImage.Source;
                puNXTBrandImage.IsVisible = true;
            };
            frmBPNXTImage.GestureRecognizers.Add(OpenImage);
            var CloseImage = new TapGestureRecognizer();
            CloseImage.Tapped += (s, e) => puNXTBrandImage.IsVisible = false;
            puNXTBrandImage.GestureRecognizers.Add(CloseImage);
        }

        private void ContentPage_Appearing(object sender, EventArgs e)
        {
            // A sideways swipe moves the card, it must not open the menu.
            if (Application.Current.MainPage is FlyoutPage Flyout)
                Flyout.IsGestureEnabled = false;
            if (Started)
                return;
            Started = true;
            svSwipeIntroduction.IsVisible = true;
        }

        private void ContentPage_Disappearing(object sender, EventArgs e)
        {
            if (Application.Current.MainPage is FlyoutPage Flyout)
                Flyout.IsGestureEnabled = true;
            puNXTBrandImage.IsVisible = false;
        }

        private async void btnCloseIntroduction_Clicked(object sender, EventArgs e)
        {
            svSwipeIntroduction.IsVisible = false;
            slLoading.IsVisible = lblLoadingBrands.IsVisible = true;
            var List = await BRANDPulseController.GetBrands();
            slLoading.IsVisible = lblLoadingBrands.IsVisible = false;
            if (!List.Success)
            {
                ShowError();
                return;
            }
            if (List.Data.Brands.Count == 0)
            {
                slInfo.IsVisible = icoNoBrands.IsVisible = lblNoBrands.IsVisible = true;
                return;
            }
            Dimensions = List.Data.Dimensions;
            foreach (var Brand in List.Data.Brands)
                ViewModel.Brands.Add(Brand);
            SwipeCardView.IsVisible = true;
        }

        /// <summary>
        /// Tints the cards while one is dragged past the threshold: green to the right (yes), red to the left.
        /// </summary>
        private void SwipeCardView_Dragging(object sender, DraggingCardEventArgs e)
        {
            SwipeCardView.BackgroundColor = e.Position != DraggingCardPosition.OverThreshold ? Color.Transparent
                : e.Direction == SwipeCardDirection.Right ? Color.FromHex("#B0E566") : Color.Red;
        }

        /// <summary>
        /// Right is a yes, left a no. After the last card the NXT introduction follows.
        /// </summary>
        private void SwipeCardView_Swiped(object sender, SwipedCardEventArgs e)
        {
            Votes.Add(new BRANDPulseDimensionVote { BrandID = ((Brand)e.Item).ID, SwipeValue = e.Direction == SwipeCardDirection.Right });
            if (Votes.Count < ViewModel.Brands.Count)
                return;
            SwipeCardView.IsVisible = false;
            svIntroductionNXT.IsVisible = true;
        }

        private void btnCloseIntroductionNXT_Clicked(object sender, EventArgs e)
        {
            svIntroductionNXT.IsVisible = false;
            slBPNXT.IsVisible = true;
            ShowBrand(0);
        }

        /// <summary>
        /// Keeps the ratings of the shown brand and shows the next one; after the last one the votes are sent.
        /// </summary>
        private async void btnBPNXT_NextBrand_Clicked(object sender, EventArgs e)
        {
            if (!BPNXT.AllRated)
            {
                lblBPNXTErrorMessage.Text = AppEntries.ERROR_BRANDPulse_NXT_NotRated;
                lblBPNXTErrorMessage.IsVisible = true;
                return;
            }
            Votes[CurrentBrand].DimensionValues = new Dictionary<int, byte>(BPNXT.Values);
            if (CurrentBrand + 1 < Votes.Count)
            {
                ShowBrand(CurrentBrand + 1);
                return;
            }

            slBPNXT.IsVisible = false;
            slLoading.IsVisible = lblSendVotes.IsVisible = true;
            var Result = await BRANDPulseController.SaveVotes(Votes);
            slLoading.IsVisible = lblSendVotes.IsVisible = false;
            if (!Result.Success)
            {
                ShowError();
                return;
            }
            slInfo.IsVisible = icoThxVote.IsVisible = lblThxVote.IsVisible = true;
        }

        private void ShowBrand(int Index)
        {
            CurrentBrand = Index;
            lblBPNXTName.Text = ViewModel.Brands[Index].Name;
            imgBPNXTImage.Source = ViewModel.Brands[Index].Image;
            lblBPNXTProgress.Text = (Index + 1) + " / " + Votes.Count;
            lblBPNXTErrorMessage.IsVisible = false;
            BPNXT.Dimensions = Dimensions;
        }

        private void ShowError()
        {
            lblSaveError.Text = AppEntries.TEXT_AppError;
            slInfo.IsVisible = lblSaveError.IsVisible = true;
        }
    }
}
