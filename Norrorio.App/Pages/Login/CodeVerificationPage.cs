/*
 * Builds the verification page in code, binding an entry, two message labels, two buttons and a
 * spinner to the given CodeVerificationViewModel, whose commands the two buttons run.
 */
using Norrorio.App.Code.Converter;
using Norrorio.App.Models.ViewModels;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Pages.Login
{
    /// <summary>
    /// Enter the code the server mailed after registration (or a login before it was entered), or
    /// ask for a new one.
    /// </summary>
    public class CodeVerificationPage : ContentPage
    {
        public CodeVerificationPage(CodeVerificationViewModel Model)
        {
            Title = AppEntries.LABEL_VerificationCode;
            BackgroundColor = Color.FromHex("#B0E566");
            BindingContext = Model;

            var Code = new Entry { Placeholder = AppEntries.LABEL_VerificationCode, StyleClass = new[] { "White" } };
            Code.SetBinding(Entry.TextProperty, nameof(Model.VerificationCode));
            // The converter inverts Success, so the code entry is disabled once the view model
            // reports success and the code can no longer be changed.
            Code.SetBinding(IsEnabledProperty, nameof(Model.Success), converter: new InverseBoolConverter());
            var Error = new Label { StyleClass = new[] { "Error" } };
            Error.SetBinding(Label.TextProperty, nameof(Model.Error));
            var Message = new Label();
            Message.SetBinding(Label.TextProperty, nameof(Model.Message));
            // The buttons only bind commands; whether they can run is up to the view model's
            // commands.
            var Send = new Button { Text = AppEntries.LABEL_SendCode, StyleClass = new[] { "Green" } };
            Send.SetBinding(Button.CommandProperty, nameof(Model.SendVerificationCommand));
            var NewMail = new Button { Text = AppEntries.LABEL_RequestNewCode };
            NewMail.SetBinding(Button.CommandProperty, nameof(Model.RequestNewVerificationMailCommand));
            var Loading = new ActivityIndicator();
            Loading.SetBinding(ActivityIndicator.IsRunningProperty, nameof(Model.ShowLoading));

            Content = new StackLayout
            {
                Padding = 30,
                Children = { new Label { Text = AppEntries.TEXT_VerificationInfo }, Code, Error, Message, Send, NewMail, Loading }
            };
        }
    }
}
