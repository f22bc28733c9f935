/*
 * Builds the visual tree for one survey row in code: a vertical stack holding a content grid and a
 * one-unit separator line. The grid's left column shows the bound survey name above a wrapping
 * strip of status badges and counters, and two fixed-width columns on the right hold tappable
 * action icons. Badges and actions each show or hide through an IsVisible binding to a boolean
 * path on the row's binding context. Action commands come from the nearest ancestor whose binding
 * context is a MiniSurveyManagementViewModel, and the row's ID is passed as the command parameter.
 * Each call to LoadDataTemplate returns a new, independent tree put together by small static
 * factory helpers.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Norrorio.App.Controls;
using Norrorio.App.Models.ViewModels;

namespace Norrorio.App.Pages.Tools
{
    public partial class MiniSurveyManagement : ContentPage
    {
        /// <summary>
        /// Holds no instance state, so one instance can build any number of rows; only the colors
        /// below are shared.
        /// </summary>
        private sealed class SurveyRowTemplate
        {
            /// <summary>
            /// Positive is used for the active and finished badges, share and thumbs-up; negative
            /// for blocked, end, delete and thumbs-down.
            /// </summary>
            private static readonly Color PositiveColor = Color.FromRgb(176, 229, 102);
            private static readonly Color NegativeColor = Color.FromRgb(230, 65, 80);
            private static readonly Color SeparatorColor = Color.FromRgb(204, 204, 204);

            internal object LoadDataTemplate()
            {
                // On iOS the row gets a fixed height of 125; on other platforms it sizes to its
                // content.
                var root = new StackLayout { Orientation = StackOrientation.Vertical };
                if (Device.RuntimePlatform == Device.iOS)
                    root.HeightRequest = 125;

                var grid = new Grid
                {
                    Padding = new Thickness(15, 0),
                    Margin = new Thickness(0, 20, 0, 0),
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                // Row 0 holds the name and row 1 the state strip, both sized to content; the star
                // column takes whatever width is left after the two 50-unit action columns and the
                // grid's spacing.
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });
                grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(50) });

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    InputTransparent = true,
                    HorizontalOptions = LayoutOptions.FillAndExpand
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");
                // The named size is looked up after construction because GetNamedSize takes the
                // element to pick a size for its type.
                nameLabel.FontSize = Device.GetNamedSize(NamedSize.Small, nameLabel);
                Grid.SetRow(nameLabel, 0);
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                // Wrap lets the badges flow onto extra lines when the star column is too narrow to
                // fit them on one.
                var states = new FlexLayout
                {
                    Direction = FlexDirection.Row,
                    Margin = new Thickness(0),
                    Wrap = FlexWrap.Wrap
                };
                Grid.SetRow(states, 1);
                Grid.SetColumn(states, 0);

                // Each badge binds its own flag, so zero, one or several badges can show at once,
                // depending on which flags the item sets.
                var active = CreateStateStack("StateActive", 3);
                active.Children.Add(CreateSmallIcon(FontAwesomeIcon.FACircle, PositiveColor));
                active.Children.Add(CreateLocalizedLabel("LABEL_Active"));
                states.Children.Add(active);

                var underReview = CreateStateStack("StateVerification", 0);
                underReview.Children.Add(CreateSmallIcon(FontAwesomeIcon.FAExclamationTriangle, Color.Orange));
                underReview.Children.Add(CreateLocalizedLabel("LABEL_State_UnderReview"));
                states.Children.Add(underReview);

                var finished = CreateStateStack("StateFinished", 3);
                finished.Children.Add(CreateSmallIcon(FontAwesomeIcon.FACircleCheck, PositiveColor));
                var finishedLabel = CreateLocalizedLabel("LABEL_State_Finished");
                finishedLabel.Margin = new Thickness(0, 0, 3, 0);
                finished.Children.Add(finishedLabel);
                states.Children.Add(finished);

                var denied = CreateStateStack("StateDenied", 3);
                denied.Children.Add(CreateSmallIcon(FontAwesomeIcon.FABan, NegativeColor));
                denied.Children.Add(CreateLocalizedLabel("LABEL_State_Blocked"));
                states.Children.Add(denied);

                // A null path skips the IsVisible binding, so the date, participation and likes
                // items are always shown.
                var created = CreateStateStack(null, 3);
                created.Children.Add(CreateSmallIcon(FontAwesomeIcon.FAClockO, null));
                // The "d" format gives the short date pattern of the current culture.
                created.Children.Add(CreateBoundLabel(new Binding("CreationDate", stringFormat: "{0:d}")));
                states.Children.Add(created);

                var participations = CreateStateStack(null, 3);
                participations.Children.Add(CreateSmallIcon(FontAwesomeIcon.FAUsers, null));
                participations.Children.Add(CreateBoundLabel(new Binding("Participations")));
                states.Children.Add(participations);

                // Thumbs-up, the sum and thumbs-down are laid out in that order, so the sum sits
                // between the two icons.
                var likes = CreateStateStack(null, 5);
                likes.Children.Add(CreateSmallIcon(FontAwesomeIcon.FAThumbsUp, PositiveColor));
                likes.Children.Add(CreateBoundLabel(new Binding("LikesSum")));
                likes.Children.Add(CreateSmallIcon(FontAwesomeIcon.FAThumbsDown, NegativeColor));
                states.Children.Add(likes);

                grid.Children.Add(states);

                grid.Children.Add(CreateAction("StateShareable", "ShareSurveyCommand", 1, FontAwesomeIcon.FAShare, PositiveColor));
                // End and delete share column 2, so which icon appears there depends on the
                // StateActive and StateFinished values of the item.
                grid.Children.Add(CreateAction("StateActive", "EndSurveyCommand", 2, FontAwesomeIcon.FAStopCircle, NegativeColor));
                grid.Children.Add(CreateAction("StateFinished", "DeleteSurveyCommand", 2, FontAwesomeIcon.FATrashAlt, NegativeColor));

                root.Children.Add(grid);

                var separator = new BoxView
                {
                    BackgroundColor = SeparatorColor,
                    HeightRequest = 1,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    Margin = new Thickness(0, 10, 0, 0)
                };
                root.Children.Add(separator);

                return root;
            }

            /// <summary>
            /// The right margin of 10 keeps neighbouring items apart within the flex strip.
            /// </summary>
            private static StackLayout CreateStateStack(string isVisiblePath, double spacing)
            {
                var stack = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Start,
                    Orientation = StackOrientation.Horizontal,
                    Spacing = spacing,
                    Margin = new Thickness(0, 0, 10, 0)
                };
                if (isVisiblePath != null)
                    stack.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);
                return stack;
            }

            /// <summary>
            /// A null color leaves the icon's default text color in place, which the date and
            /// participation icons rely on.
            /// </summary>
            private static FontAwesomeIcon CreateSmallIcon(string glyph, Color? textColor)
            {
                var icon = new FontAwesomeIcon
                {
                    Text = glyph,
                    VerticalOptions = LayoutOptions.Center
                };
                icon.FontSize = Device.GetNamedSize(NamedSize.Micro, icon);
                if (textColor.HasValue)
                    icon.TextColor = textColor.Value;
                return icon;
            }

            private static Label CreateMicroLabel()
            {
                var label = new Label { VerticalOptions = LayoutOptions.Center };
                label.FontSize = Device.GetNamedSize(NamedSize.Micro, label);
                return label;
            }

            /// <summary>
            /// The localization extension is called directly with no service provider, and its
            /// result is cast to string, so the text is fixed when the row is built rather than
            /// bound.
            /// </summary>
            private static Label CreateLocalizedLabel(string resource)
            {
                var localization = new Norrorio.App.Code.Localization { Resource = resource };
                var label = CreateMicroLabel();
                label.Text = (string)((IMarkupExtension)localization).ProvideValue(null);
                return label;
            }

            private static Label CreateBoundLabel(Binding binding)
            {
                var label = CreateMicroLabel();
                label.SetBinding(Label.TextProperty, binding);
                return label;
            }

            /// <summary>
            /// Builds a centered icon cell in the given column and wires a tap to a command on the
            /// page's view model.
            /// </summary>
            private static FlexLayout CreateAction(string isVisiblePath, string commandPath, int column, string glyph, Color textColor)
            {
                var action = new FlexLayout
                {
                    AlignItems = FlexAlignItems.Center,
                    JustifyContent = FlexJustify.Center
                };
                Grid.SetRow(action, 0);
                Grid.SetColumn(action, column);
                // Spanning both rows centers the icon vertically against the name and the state
                // strip together.
                Grid.SetRowSpan(action, 2);
                action.SetBinding(VisualElement.IsVisibleProperty, isVisiblePath);

                // With a non-element AncestorType, the relative source finds the first ancestor
                // whose binding context is of that type, so the command comes from the page's view
                // model rather than the row item.
                var viewModelSource = ((IMarkupExtension<RelativeBindingSource>)new RelativeSourceExtension
                {
                    AncestorType = typeof(MiniSurveyManagementViewModel)
                }).ProvideValue(null);

                var tap = new TapGestureRecognizer();
                tap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding(commandPath, source: viewModelSource));
                // This binding has no explicit source, so it reads ID from the row's own binding
                // context.
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, "ID");
                action.GestureRecognizers.Add(tap);

                // The action icon uses a fixed size of 25 instead of a named size, which makes it
                // larger than the micro badge icons.
                var icon = new FontAwesomeIcon
                {
                    Text = glyph,
                    TextColor = textColor,
                    FontSize = 25
                };
                action.Children.Add(icon);

                return action;
            }
        }
    }
}
