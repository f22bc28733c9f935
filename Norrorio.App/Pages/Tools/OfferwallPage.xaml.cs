/*
 * Keeps the offer given to the constructor and passes it to the page's OfferwallViewModel Init
 * only on the first Appearing event.
 */
using System;
using Norrorio.App.Models;
using Norrorio.App.Models.ViewModels.Tools;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Tools
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class OfferwallPage : ContentPage
	{
		/// <summary>
		/// Set after the first Init, so later Appearing events skip Init.
		/// </summary>
		private bool isInitialized;
		private OfferwallOffer offer;

		public OfferwallPage(OfferwallOffer offer)
		{
			InitializeComponent();
			this.offer = offer;
		}

		void ContentPage_Appearing(object sender, EventArgs e)
		{
			if (!isInitialized)
			{
				(BindingContext as OfferwallViewModel).Init(offer);
				isInitialized = true;
			}
		}
	}
}
