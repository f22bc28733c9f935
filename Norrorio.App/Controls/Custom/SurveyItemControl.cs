/*
 * A Frame that shows one survey entry as a tappable card and passes that entry to a bound command
 * when tapped. Each time a new non-null SurveyItem is assigned, RenderSurveyItem builds a fresh
 * horizontal row: a narrow left strip, an icon, the title, duration and end-date labels, and a
 * dark points badge when the points are positive. The constructor sets the frame's look and the
 * shared text size before any render, and RenderSurveyItem reads that size.
 */
using Norrorio.App.Code;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.Essentials;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Controls.Custom
{
    internal class SurveyItemControl : Frame
    {
        /// <summary>
        /// Uses a TwoWay default binding, so a value set on the control can flow back to the bound
        /// source.
        /// </summary>
        internal static readonly BindableProperty SurveyItemProperty = BindableProperty.Create(nameof(SurveyItem), typeof(SurveyItem), typeof(SurveyItemControl), null, BindingMode.TwoWay);
        internal static readonly BindableProperty SurveyItemTapCommandProperty = BindableProperty.Create(nameof(SurveyItemTapCommand), typeof(ICommand), typeof(SurveyItemControl), null);
        /// <summary>
        /// Set once in the constructor and used by the title, duration and end-date labels, so all
        /// three share one size.
        /// </summary>
        private readonly double FontSizeText;

        internal SurveyItemControl()
        {
            // Chooses between the Medium and Small named Label sizes through
            // NorrorioDevice.OnIdiom.
            FontSizeText = NorrorioDevice.OnIdiom(Device.GetNamedSize(NamedSize.Medium, typeof(Label)), 
                                                    Device.GetNamedSize(NamedSize.Small, typeof(Label)));
            HasShadow = true;
            CornerRadius = 2;
            Padding = 0;
            BackgroundColor = Color.FromHex("#EDEEF0");
            MinimumHeightRequest = 80;
            // The tap command reads SurveyItemTapCommand and SurveyItem when the tap happens, so
            // bindings applied after construction are the ones used.
            GestureRecognizers.Add(new TapGestureRecognizer()
            {
                Command = new Command(() =>
                {
                    if (SurveyItemTapCommand.CanExecute(SurveyItem))
                        SurveyItemTapCommand.Execute(SurveyItem);
                })
            });
        }

        internal SurveyItem SurveyItem
        {
            get => (SurveyItem)GetValue(SurveyItemProperty);
            set => SetValue(SurveyItemProperty, value);
        }
        internal ICommand SurveyItemTapCommand
        {
            get => (ICommand)GetValue(SurveyItemTapCommandProperty);
            set => SetValue(SurveyItemTapCommandProperty, value);
        }
        /// <summary>
        /// Builds every view anew on each call and replaces Content with the result. It reads
        /// SurveyItem without a null check, so it relies on OnPropertyChanged calling it only for a
        /// non-null item.
        /// </summary>
        private void RenderSurveyItem()
        {
            var mainGrid = new StackLayout()
            {
                Orientation = StackOrientation.Horizontal
            };

            // Margen izquierdo para hacer la franja
            var leftFrame = new StackLayout
            {
                HeightRequest = 80,
                WidthRequest = 1
            };
            // The 80-unit height request keeps the row as tall as the frame's minimum height even
            // when the texts are short.
            mainGrid.Children.Add(leftFrame);

            // Icono
            var icon = new FontAwesomeIcon()
            {
                Text = SurveyItem.Icon,
                FontSize = 40,
                Margin = new Thickness(10, 0),
                TextColor = SurveyItem.IconColor,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.Start
            };
            // Icons other than the caret get a fixed 50-unit width, so the text block starts at
            // the same position on every such card. The caret keeps its natural width.
            if (SurveyItem.Icon != FontAwesomeIcon.FACaretRight)
                icon.WidthRequest = 50;

            mainGrid.Children.Add(icon);

            // Stack de textos de la izquierda
            var textsStack = new StackLayout
            {
                Orientation = StackOrientation.Horizontal,
                VerticalOptions = LayoutOptions.Center,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Padding = new Thickness(0, 10)
            };
            var titleLabel = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = FontSizeText,
                FormattedText = SurveyItem.Title
            };
            textsStack.Children.Add(titleLabel);
            var durationLabel = new Label
            {
                FormattedText = SurveyItem.DurationText,
                FontSize = FontSizeText,
            };
            // The label always shows DurationText, but it is added only when Duration is
            // non-empty.
            if (!string.IsNullOrEmpty(SurveyItem.Duration))
                textsStack.Children.Add(durationLabel);

            var endDateLabel = new Label
            {
                FormattedText = SurveyItem.EndDateText,
                FontSize = FontSizeText,
            };
            // A null EndDate leaves the end-date label out of the row.
            if (SurveyItem.EndDate.HasValue)
                textsStack.Children.Add(endDateLabel);

            mainGrid.Children.Add(textsStack);

            // Stack de puntos
            if (SurveyItem.Points.HasValue)
            {
                // When Points is null, zero or negative, no badge is added and the text stack, set
                // to StartAndExpand, fills the rest of the row.
                if (SurveyItem.Points.Value > 0)
                {
                    // The badge's minimum width is 90 on phones and 70 on other idioms.
                    var pointsStack = new StackLayout
                    {
                        Orientation = StackOrientation.Horizontal,
                        VerticalOptions = LayoutOptions.Fill,
                        HorizontalOptions = LayoutOptions.End,
                        BackgroundColor = Color.FromHex("#525E6A"),
                        Padding = new Thickness(10, 5),
                        MinimumWidthRequest = DeviceInfo.Idiom == DeviceIdiom.Phone ? 90 : 70
                    };
                    // When the points are not fixed, an "up to" prefix comes first. For example,
                    // Points 50 with PointsFix false reads as LABEL_UpTo, then "50", then
                    // TEXT_Points.
                    if (!SurveyItem.PointsFix)
                    {
                        var upTo = new Label
                        {
                            VerticalOptions = LayoutOptions.CenterAndExpand,
                            FontAttributes = FontAttributes.Bold,
                            HorizontalTextAlignment = TextAlignment.Center,
                            LineBreakMode = LineBreakMode.NoWrap,
                            TextColor = Color.White,
                            FormattedText = AppEntries.LABEL_UpTo,
                        };
                        pointsStack.Children.Add(upTo);
                    }
                    var points = new Label
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalTextAlignment = TextAlignment.Center,
                        LineBreakMode = LineBreakMode.NoWrap,
                        TextColor = Color.FromHex("#B0E566"),
                        Text = SurveyItem.Points.ToString()
                    };
                    pointsStack.Children.Add(points);
                    var pointsText = new Label
                    {
                        VerticalOptions = LayoutOptions.CenterAndExpand,
                        FontAttributes = FontAttributes.Bold,
                        HorizontalTextAlignment = TextAlignment.Center,
                        LineBreakMode = LineBreakMode.NoWrap,
                        TextColor = Color.White,
                        Text = AppEntries.TEXT_Points,
                    };
                    pointsStack.Children.Add(pointsText);
                    mainGrid.Children.Add(pointsStack);
                }
            }

            // Assigning Content drops the whole layout from any earlier render.
            Content = mainGrid;
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Only assigning a different SurveyItem rebuilds the card. Setting the same instance
            // again raises no change, and edits made inside the current item leave the card as it
            // is. A cleared item leaves the card as it is too.
            if (propertyName == SurveyItemProperty.PropertyName && SurveyItem != null)
                RenderSurveyItem();
        }
    }
}
