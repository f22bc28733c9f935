/*
 * Settings page that loads its view model's settings data on its first appearance only, not in the
 * constructor, and sets the iOS language picker to commit only when selection finishes.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.User {
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SettingsPage : ContentPage {
        #region Fields

        /// <summary>
        /// Appearing fires on every showing, so this flag limits loading to once per page instance.
        /// </summary>
        private bool _IsInitialized;

        #endregion


        #region Constructors

        public SettingsPage() {
            InitializeComponent();

            pckLanguage.On<iOS>().SetUpdateMode(UpdateMode.WhenFinished);
        }

        #endregion


        #region Event Handlers

        /// <summary>
        /// BindingContext must already be a SettingsViewModel here, or the cast throws.
        /// </summary>
        private void ContentPage_Appearing(object sender, EventArgs e) {
            // Initialize page with costly or network interacting routines

            if(!this._IsInitialized) {
                ((Models.ViewModels.User.SettingsViewModel) this.BindingContext).LoadSettingsData();

                // Set only after the load call returns, so a load that throws is retried on the
                // next appearance.
                this._IsInitialized = true;
            }
        }

        #endregion
    }
}
