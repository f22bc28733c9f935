using System;
using System.Collections.Generic;
using System.Linq;
using Norrorio.App.Models;
using ResourcesApp;
using Xamarin.Forms;

namespace Norrorio.App.Controls
{
    /// <summary>
    /// The BRANDPulse NXT rating: one slider (0 to 100) a dimension, with what the ends of the
    /// scale mean. With ShowIntroduction it shows a sample slider to try; with no dimensions it is
    /// the card of the bound brand (Name, Image).
    /// </summary>
    public class BRANDPulseNXT : ContentView
    {
        public static readonly BindableProperty ShowIntroductionProperty = BindableProperty.Create(nameof(ShowIntroduction), typeof(bool), typeof(BRANDPulseNXT), false,
            propertyChanged: (b, o, n) => ((BRANDPulseNXT)b).Draw());

        private List<Dimension> _Dimensions = new List<Dimension>();

        public BRANDPulseNXT()
        {
            Draw();
        }

        public bool ShowIntroduction { get => (bool)GetValue(ShowIntroductionProperty); set => SetValue(ShowIntroductionProperty, value); }

        /// <summary>
        /// The dimensions to rate; setting them starts a new rating with every slider in the middle.
        /// </summary>
        public List<Dimension> Dimensions
        {
            get => _Dimensions;
            set
            {
                _Dimensions = value;
                Values.Clear();
                Draw();
            }
        }

        /// <summary>
        /// Key = Dimension-ID, Value = the rating; a dimension whose slider was not moved has none.
        /// </summary>
        public Dictionary<int, byte> Values { get; } = new Dictionary<int, byte>();

        public bool AllRated => Dimensions.All(x => Values.ContainsKey(x.ID));

        private void Draw()
        {
            if (!ShowIntroduction && Dimensions.Count == 0)
            {
                var Name = new Label { FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.Center, FontSize = 25 };
                Name.SetBinding(Label.TextProperty, nameof(Brand.Name));
                var Logo = new Image { HeightRequest = 150, Aspect = Aspect.AspectFit };
                Logo.SetBinding(Image.SourceProperty, nameof(Brand.Image));
                Content = new Frame { HasShadow = true, Content = new StackLayout { VerticalOptions = LayoutOptions.Center, Children = { Name, Logo } } };
                return;
            }

            var Layout = new StackLayout();
            if (ShowIntroduction)
                Layout.Children.Add(new Slider(0, 100, 50));
            else
            {
                foreach (var Item in Dimensions)
                {
                    var Rating = new Slider(0, 100, 50);
                    Rating.ValueChanged += (s, e) => Values[Item.ID] = (byte)Math.Round(e.NewValue);
                    Layout.Children.Add(new Label { Text = Item.Name, FontAttributes = FontAttributes.Bold, Margin = new Thickness(0, 10, 0, 0) });
                    Layout.Children.Add(Rating);
                }
            }
            var High = new Label { Text = AppEntries.LABEL_BRANDPulse_NXT_High, FontSize = 12, HorizontalTextAlignment = TextAlignment.End };
            Grid.SetColumn(High, 1);
            Layout.Children.Add(new Grid
            {
                ColumnDefinitions = { new ColumnDefinition(), new ColumnDefinition() },
                Children = { new Label { Text = AppEntries.LABEL_BRANDPulse_NXT_Low, FontSize = 12 }, High }
            });
            Content = Layout;
        }
    }
}
