/*
 * Sorts the static Entries list by Order into a flyout menu, with the overview page as the first
 * detail. A tap hides the flyout and either puts a new instance of the entry's page type in a new
 * navigation stack or, for the entry with no type, logs out and makes the login page the
 * application's main page.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Norrorio.App.Code.Controller;
using Norrorio.App.Pages.Community;
using Norrorio.App.Pages.Login;
using Norrorio.App.Pages.User;
using ResourcesApp;
using Xamarin.Forms;
using MenuItem = Norrorio.App.Models.MenuItem;

namespace Norrorio.App.Pages
{
    /// <summary>
    /// The main page after login: the menu of top-level pages and a logout entry, with the
    /// overview as the first detail.
    /// </summary>
    public class MainPage : FlyoutPage
    {
        /// <summary>
        /// Declaration order does not matter: the menu sorts by Order, so the mini-survey entries
        /// (20, 21) appear right after the overview (0).
        /// </summary>
        public static readonly List<MenuItem> Entries = new List<MenuItem>()
        {
            new MenuItem { Title = AppEntries.LABEL_Menu_Overview, TargetType = typeof(OverviewPage), Order = 0 },
            new MenuItem { Title = AppEntries.LABEL_LocalChamp, TargetType = typeof(LocalChampPage), Order = 40 },
            new MenuItem { Title = AppEntries.LABEL_Menu_Account, TargetType = typeof(AccountPage), Order = 80 },
            new MenuItem { Title = AppEntries.LABEL_Menu_MiniSurveys, TargetType = typeof(Tools.MiniSurveyManagement), Order = 20 },
            new MenuItem { Title = AppEntries.LABEL_Menu_MiniSurveyParticipation, TargetType = typeof(Tools.MiniSurveyParticipation), Order = 21 },
            new MenuItem { Title = AppEntries.LABEL_Menu_Challenges, TargetType = typeof(Community.ChallengePage), Order = 30 },
            new MenuItem { Title = AppEntries.LABEL_Settings, TargetType = typeof(SettingsPage), Order = 90 },
            new MenuItem { Title = AppEntries.LABEL_Logout, Order = 99 },
        };

        public MainPage()
        {
            var Menu = new ListView { ItemsSource = Entries.OrderBy(x => x.Order).ToList(), ItemTemplate = new DataTemplate(typeof(TextCell)) };
            Menu.ItemTemplate.SetBinding(TextCell.TextProperty, nameof(MenuItem.Title));
            Menu.ItemTapped += (s, e) => Open((MenuItem)e.Item);
            Flyout = new ContentPage { Title = "Menu", Content = Menu };
            Detail = new NavigationPage(new OverviewPage());
        }

        private void Open(MenuItem Item)
        {
            IsPresented = false;
            // Only the logout entry has no TargetType.
            if (Item.TargetType == null)
            {
                AuthenticationController.Logout();
                // Replacing the application's MainPage drops this flyout entirely.
                Application.Current.MainPage = new NavigationPage(new LoginPage());
                return;
            }
            // A new page is built through the type's parameterless constructor on every tap, so
            // the previous page's state is not kept.
            Detail = new NavigationPage((Page)Activator.CreateInstance(Item.TargetType));
        }
    }
}
