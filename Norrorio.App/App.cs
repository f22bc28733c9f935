using Norrorio.App.Code.Converter;
using Norrorio.App.Models.ViewModels.User;
using Norrorio.App.Pages.Login;
using Xamarin.Forms;

namespace Norrorio.App
{
    /// <summary>
    /// The shared application: app-wide converters and style classes, and the login page as the
    /// first page.
    /// </summary>
    public class App : Application
    {
        /// <summary>
        /// The navigation of the shown pages: the main page's detail once logged in, else the
        /// login pages'.
        /// </summary>
        public static INavigation CurrentNavigation => (Current.MainPage as FlyoutPage)?.Detail.Navigation ?? Current.MainPage.Navigation;

        public App()
        {
            SettingsViewModel.ApplySavedLanguage();
            Resources.Add("InverseBoolConverter", new InverseBoolConverter());
            Resources.Add("NullConverter", new NullConverter());
            Resources.Add("EmptyStringConverter", new EmptyStringConverter());
            Resources.Add(new Style(typeof(Button)) { Class = "Green", Setters = { new Setter { Property = Button.BackgroundColorProperty, Value = Color.FromHex("#B0E566") }, new Setter { Property = Button.TextColorProperty, Value = Color.White } } });
            Resources.Add(new Style(typeof(Entry)) { Class = "White", Setters = { new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White } } });
            Resources.Add(new Style(typeof(Label)) { Class = "Error", Setters = { new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#D9534F") } } });

            MainPage = new NavigationPage(new LoginPage());
        }
    }
}
