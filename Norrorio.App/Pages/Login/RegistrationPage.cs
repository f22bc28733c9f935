/*
 * Builds the sign-up form in code on a RegistrationViewModel created from the optional social
 * login data. It binds each field and, for most, a label below it that shows the field's error
 * text. A general error label, the register button, a link-account button for social sign-ups and
 * a spinner follow the fields. The country list loads when the page appears, not in the
 * constructor.
 */
using Norrorio.App.Code.Controller;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels.Login;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Pages.Login
{
    /// <summary>
    /// Sign-up ("not a member", or a social login without an account): each field with its error
    /// from the server's answer.
    /// </summary>
    public class RegistrationPage : ContentPage
    {
        private readonly RegistrationViewModel Model;

        public RegistrationPage(OAuthData Social = null)
        {
            Title = AppEntries.LABEL_RegistrationText;
            BackgroundColor = Color.FromHex("#B0E566");
            BindingContext = Model = new RegistrationViewModel(Social);

            var Fields = new StackLayout { Padding = 30 };
            // Binds the field and adds it to the form, then adds its error label right under it;
            // without an error name only the field is added. The form's order is therefore the
            // order of the calls below.
            void Add(View Field, BindableProperty Property, string Name, string ErrorName = null)
            {
                Field.SetBinding(Property, Name);
                Fields.Children.Add(Field);
                if (ErrorName == null)
                    return;
                var FieldError = new Label { StyleClass = new[] { "Error" } };
                FieldError.SetBinding(Label.TextProperty, ErrorName);
                Fields.Children.Add(FieldError);
            }

            Add(new StandardPicker { Title = AppEntries.LABEL_Gender, ItemsSource = Model.Genders }, Picker.SelectedIndexProperty, nameof(Model.SexIndex), nameof(Model.ErrorGender));
            Add(new Entry { Placeholder = AppEntries.LABEL_Firstname, StyleClass = new[] { "White" } }, Entry.TextProperty, nameof(Model.Firstname), nameof(Model.ErrorFirstname));
            Add(new Entry { Placeholder = AppEntries.LABEL_Lastname, StyleClass = new[] { "White" } }, Entry.TextProperty, nameof(Model.Lastname), nameof(Model.ErrorLastname));
            Add(new Entry { Placeholder = AppEntries.LABEL_Email, Keyboard = Keyboard.Email, StyleClass = new[] { "White" } }, Entry.TextProperty, nameof(Model.EMail), nameof(Model.ErrorEMail));
            // The language has no error label.
            Add(new StandardPicker { Title = AppEntries.LABEL_Language, ItemsSource = Model.Languages }, Picker.SelectedItemProperty, nameof(Model.Language));
            var Country = new StandardPicker { Title = AppEntries.LABEL_Country, ItemDisplayBinding = new Binding("Name") };
            // Countries is bound rather than set once like Genders and Languages, since it fills
            // only after Init; Name is the text shown for each country.
            Country.SetBinding(Picker.ItemsSourceProperty, nameof(Model.Countries));
            Add(Country, Picker.SelectedItemProperty, nameof(Model.Country), nameof(Model.ErrorCountry));
            Fields.Children.Add(new Label { Text = AppEntries.LABEL_Birthday });
            var Birthday = new StandardDatepicker { Format = "yyyy-MM-dd" };
            // The allowed date range comes from the view model.
            Birthday.SetBinding(DatePicker.MinimumDateProperty, nameof(Model.MinimumDate));
            Birthday.SetBinding(DatePicker.MaximumDateProperty, nameof(Model.MaximumDate));
            Add(Birthday, DatePicker.DateProperty, nameof(Model.Birthday), nameof(Model.ErrorBirthdate));
            Add(new Entry { Placeholder = AppEntries.LABEL_Password, IsPassword = true, StyleClass = new[] { "White" } }, Entry.TextProperty, nameof(Model.Password), nameof(Model.ErrorPassword));

            var Error = new Label { StyleClass = new[] { "Error" } };
            Error.SetBinding(Label.TextProperty, nameof(Model.Error));
            var Register = new Button { Text = AppEntries.LABEL_Register, StyleClass = new[] { "Green" } };
            Register.SetBinding(Button.CommandProperty, nameof(Model.RegisterCommand));
            // IsVisible is read once here, not bound, so the button shows only when Model.IsSocial
            // was true as the page was built.
            var Link = new Button { Text = AppEntries.LABEL_LinkAccount, IsVisible = Model.IsSocial };
            Link.SetBinding(Button.CommandProperty, nameof(Model.LinkAccountCommand));
            var Loading = new ActivityIndicator();
            Loading.SetBinding(ActivityIndicator.IsRunningProperty, nameof(Model.ShowLoading));
            Fields.Children.Add(Error);
            Fields.Children.Add(Register);
            Fields.Children.Add(Link);
            Fields.Children.Add(Loading);
            // The scroll view lets the long form scroll.
            Content = new ScrollView { Content = Fields };
        }

        protected override async void OnAppearing()
        {
            base.OnAppearing();
            // Init runs only while no countries are loaded, so coming back to the page does not
            // load them again, while an empty result tries again on the next appearance.
            if (Model.Countries.Count == 0)
                await Model.Init();
        }
    }
}
