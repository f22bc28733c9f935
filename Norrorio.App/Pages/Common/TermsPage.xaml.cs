/*
 * Builds a scrolling terms page in code: intro labels, then framed sections, each a header label
 * over a hidden body that a tap on the header shows or hides. All text comes from Localize, which
 * reads a resource through the Localization markup extension and can strip HTML.
 */
using System.Linq;
using Norrorio.App.Code;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Norrorio.App.Pages.Common
{
    public partial class TermsPage : ContentPage
    {
        private StackLayout slTerms;
        private Label lblAGB2Text, lblAGB3Text, lblPrivacyText;

        /// <summary>
        /// Builds the page; a tap on a section's header shows or hides the section's body.
        /// </summary>
        public TermsPage()
        {
            // Must run before the loop, which reads slTerms created here.
            InitializeComponent();

            // Only Frame children are sections, so the intro labels are skipped; each Frame's
            // Content must be a StackLayout or the cast throws.
            foreach (var Section in slTerms.Children.OfType<Frame>().Select(x => (StackLayout)x.Content))
            {
                var Tap = new TapGestureRecognizer();
                // Children[1] is the body, so each section needs a header and a body.
                Tap.Tapped += (s, e) => Section.Children[1].IsVisible = !Section.Children[1].IsVisible;
                Section.Children[0].GestureRecognizers.Add(Tap);
            }
        }

        /// <summary>
        /// Builds the page in code; most section bodies start hidden and show when the constructor's
        /// header tap sets their IsVisible.
        /// </summary>
        private void InitializeComponent()
        {
            Title = Localize("LABEL_AGB");
            this.SetValue(VisualElement.VisualProperty, new VisualTypeConverter().ConvertFromInvariantString("Material"));

            var svMain = new ScrollView();
            svMain.SetValue(ScrollView.MarginProperty, new Thickness(10, 0, 10, 0));
            svMain.SetValue(ScrollView.PaddingProperty, new Thickness(0, 10, 0, 0));

            slTerms = new StackLayout();
            slTerms.SetValue(StackLayout.SpacingProperty, 4d);
            slTerms.SetValue(StackLayout.PaddingProperty, new Thickness(5));

            //----------

            slTerms.Children.Add(new Label() { Text = Localize("LABEL_AGBlong") });
            slTerms.Children.Add(new Label() { Text = Localize("TEXT_AgbContent") });
            slTerms.Children.Add(new Label() { Text = Localize("TEXT_AGBGender"), Margin = new Thickness(0, 5, 0, 10) });

            //----------

            var headerAGB1 = new Frame() { HasShadow = true };
            var headerAGB1Stack = new StackLayout();
            headerAGB1Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH1"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB1Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT1"), IsVisible = false });
            headerAGB1.Content = headerAGB1Stack;
            slTerms.Children.Add(headerAGB1);

            //----------

            lblAGB2Text = new Label() { Text = Localize("TEXT_AgbT2_2", true) };

            var headerAGB2 = new Frame() { HasShadow = true };
            var headerAGB2Stack = new StackLayout();
            headerAGB2Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH2"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB2Stack.Children.Add(new StackLayout()
            {
                Children =
                {
                    new Label() { Text = Localize("TEXT_AgbT2", true) },
                    new Label() { Text = Localize("HEAD_AgbH2_1"), FontAttributes = FontAttributes.Bold },
                    new Label() { Text = Localize("TEXT_AgbT2_1", true) },
                    new Label() { Text = Localize("HEAD_AgbH2_2", true), FontAttributes = FontAttributes.Bold },
                    lblAGB2Text
                },
                IsVisible = false
            });
            headerAGB2.Content = headerAGB2Stack;
            slTerms.Children.Add(headerAGB2);

            //----------

            lblAGB3Text = new Label() { Text = Localize("TEXT_AgbT3", true), IsVisible = false };

            var headerAGB3 = new Frame() { HasShadow = true };
            var headerAGB3Stack = new StackLayout();
            headerAGB3Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH3"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB3Stack.Children.Add(lblAGB3Text);
            headerAGB3.Content = headerAGB3Stack;
            slTerms.Children.Add(headerAGB3);

            //----------

            var headerAGB4 = new Frame() { HasShadow = true };
            var headerAGB4Stack = new StackLayout();
            headerAGB4Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH4"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB4Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT4"), IsVisible = false });
            headerAGB4.Content = headerAGB4Stack;
            slTerms.Children.Add(headerAGB4);

            //----------

            var headerAGB5 = new Frame() { HasShadow = true };
            var headerAGB5Stack = new StackLayout();
            headerAGB5Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH5"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB5Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT5", true), IsVisible = false });
            headerAGB5.Content = headerAGB5Stack;
            slTerms.Children.Add(headerAGB5);

            //----------

            var headerAGB6 = new Frame() { HasShadow = true };
            var headerAGB6Stack = new StackLayout();
            headerAGB6Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH6"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB6Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT6"), IsVisible = false });
            headerAGB6.Content = headerAGB6Stack;
            slTerms.Children.Add(headerAGB6);

            //----------

            var headerAGB7 = new Frame() { HasShadow = true };
            var headerAGB7Stack = new StackLayout();
            headerAGB7Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH7"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB7Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT7", true), IsVisible = false });
            headerAGB7.Content = headerAGB7Stack;
            slTerms.Children.Add(headerAGB7);

            //----------

            var headerAGB9 = new Frame() { HasShadow = true };
            var headerAGB9Stack = new StackLayout();
            headerAGB9Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH9"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB9Stack.Children.Add(new StackLayout()
            {
                Children =
                {
                    new Label() { Text = Localize("TEXT_AgbT9", true) },
                    new Label() { Text = Localize("HEAD_AgbH8_1"), FontAttributes = FontAttributes.Bold },
                    new Label() { Text = Localize("TEXT_AgbT8_1") },
                    new Label() { Text = Localize("HEAD_AgbH8_2"), FontAttributes = FontAttributes.Bold },
                    new Label() { Text = Localize("TEXT_AgbT8_2") }
                },
                IsVisible = false
            });
            headerAGB9.Content = headerAGB9Stack;
            slTerms.Children.Add(headerAGB9);

            //----------

            var headerAGB10 = new Frame() { HasShadow = true };
            var headerAGB10Stack = new StackLayout();
            headerAGB10Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH10"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB10Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT10"), IsVisible = false });
            headerAGB10.Content = headerAGB10Stack;
            slTerms.Children.Add(headerAGB10);

            //----------

            var headerAGB11 = new Frame() { HasShadow = true };
            var headerAGB11Stack = new StackLayout();
            headerAGB11Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH11"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB11Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT11"), IsVisible = false });
            headerAGB11.Content = headerAGB11Stack;
            slTerms.Children.Add(headerAGB11);

            //----------

            lblPrivacyText = new Label() { Text = Localize("TEXT_AgbT12_2018", true) };

            var headerAGB12 = new Frame() { HasShadow = true };
            var headerAGB12Stack = new StackLayout();
            headerAGB12Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH12"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB12Stack.Children.Add(new StackLayout()
            {
                Children =
                {
                    lblPrivacyText,
                    new Label() { Text = Localize("TEXT_AGB_picture_PROOF") }
                },
                IsVisible = false
            });
            headerAGB12.Content = headerAGB12Stack;
            slTerms.Children.Add(headerAGB12);

            //----------

            var headerAGB13 = new Frame() { HasShadow = true };
            var headerAGB13Stack = new StackLayout();
            headerAGB13Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH13"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB13Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT13", true), IsVisible = false });
            headerAGB13.Content = headerAGB13Stack;
            slTerms.Children.Add(headerAGB13);

            //----------

            var headerAGB14 = new Frame() { HasShadow = true };
            var headerAGB14Stack = new StackLayout();
            headerAGB14Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH14"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB14Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT14"), IsVisible = false });
            headerAGB14.Content = headerAGB14Stack;
            slTerms.Children.Add(headerAGB14);

            //----------

            var headerAGB15 = new Frame() { HasShadow = true };
            var headerAGB15Stack = new StackLayout();
            headerAGB15Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH15"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB15Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT15", true), IsVisible = false });
            headerAGB15.Content = headerAGB15Stack;
            slTerms.Children.Add(headerAGB15);

            //----------

            var headerAGB16 = new Frame() { HasShadow = true };
            var headerAGB16Stack = new StackLayout();
            headerAGB16Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH16"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB16Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT16", true), IsVisible = false });
            headerAGB16.Content = headerAGB16Stack;
            slTerms.Children.Add(headerAGB16);

            //----------

            var headerAGB17 = new Frame() { HasShadow = true };
            var headerAGB17Stack = new StackLayout();
            headerAGB17Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH17"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB17Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT17"), IsVisible = false });
            headerAGB17.Content = headerAGB17Stack;
            slTerms.Children.Add(headerAGB17);

            //----------

            var headerAGB18 = new Frame() { HasShadow = true };
            var headerAGB18Stack = new StackLayout();
            headerAGB18Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH18"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB18Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT18"), IsVisible = false });
            headerAGB18.Content = headerAGB18Stack;
            slTerms.Children.Add(headerAGB18);

            //----------

            var headerAGB19 = new Frame() { HasShadow = true };
            var headerAGB19Stack = new StackLayout();
            headerAGB19Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH19"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB19Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT19"), IsVisible = false });
            headerAGB19.Content = headerAGB19Stack;
            slTerms.Children.Add(headerAGB19);

            //----------

            var headerAGB20 = new Frame() { HasShadow = true };
            var headerAGB20Stack = new StackLayout();
            headerAGB20Stack.Children.Add(new Label()
            {
                Text = Localize("HEAD_AgbH20"),
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            });
            headerAGB20Stack.Children.Add(new Label() { Text = Localize("TEXT_AgbT20", true), IsVisible = false });
            headerAGB20.Content = headerAGB20Stack;
            slTerms.Children.Add(headerAGB20);

            //----------

            svMain.Content = slTerms;
            Content = svMain;
        }

        private static string Localize(string resource, bool removeHtml = false)
        {
            var localization = new Norrorio.App.Code.Localization() { Resource = resource };
            if (removeHtml)
            {
                localization.RemoveHTML = true;
            }
            // ProvideValue gets a null service provider, so Localization must not need one here.
            return (string)((IMarkupExtension)localization).ProvideValue(null);
        }
    }
}
