// Stands in for MLToolkit.Forms.SwipeCardView.SwipeCardView: shows the top item of ItemsSource
// through ItemTemplate. There is no finger: InvokeSwipe drags the top card past the threshold
// (Dragging: Start, OverThreshold, FinishedOverThreshold), raises Swiped and shows the next item.
using System.Collections;
using System.Collections.Specialized;
using MLToolkit.Forms.SwipeCardView.Core;
using Xamarin.Forms;

namespace MLToolkit.Forms.SwipeCardView
{
    public class SwipeCardView : ContentView
    {
        public static readonly BindableProperty ItemsSourceProperty = BindableProperty.Create(nameof(ItemsSource), typeof(IList), typeof(SwipeCardView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SwipeCardView)bindable).ItemsSourceChanged((IList)oldValue, (IList)newValue));

        public static readonly BindableProperty ItemTemplateProperty = BindableProperty.Create(nameof(ItemTemplate), typeof(DataTemplate), typeof(SwipeCardView), null,
            propertyChanged: (bindable, oldValue, newValue) => ((SwipeCardView)bindable).ShowTopItem());

        public static readonly BindableProperty SupportedSwipeDirectionsProperty = BindableProperty.Create(nameof(SupportedSwipeDirections), typeof(SwipeCardDirection), typeof(SwipeCardView),
            SwipeCardDirection.Left | SwipeCardDirection.Right | SwipeCardDirection.Up | SwipeCardDirection.Down);

        public static readonly BindableProperty SupportedDraggingDirectionsProperty = BindableProperty.Create(nameof(SupportedDraggingDirections), typeof(SwipeCardDirection), typeof(SwipeCardView),
            SwipeCardDirection.Left | SwipeCardDirection.Right | SwipeCardDirection.Up | SwipeCardDirection.Down);

        public static readonly BindableProperty ThresholdProperty = BindableProperty.Create(nameof(Threshold), typeof(uint), typeof(SwipeCardView), 100u);

        public event System.EventHandler<SwipedCardEventArgs> Swiped;

        public event System.EventHandler<DraggingCardEventArgs> Dragging;

        private int TopIndex;

        public IList ItemsSource
        {
            get => (IList)GetValue(ItemsSourceProperty);
            set => SetValue(ItemsSourceProperty, value);
        }

        public DataTemplate ItemTemplate
        {
            get => (DataTemplate)GetValue(ItemTemplateProperty);
            set => SetValue(ItemTemplateProperty, value);
        }

        public SwipeCardDirection SupportedSwipeDirections
        {
            get => (SwipeCardDirection)GetValue(SupportedSwipeDirectionsProperty);
            set => SetValue(SupportedSwipeDirectionsProperty, value);
        }

        public SwipeCardDirection SupportedDraggingDirections
        {
            get => (SwipeCardDirection)GetValue(SupportedDraggingDirectionsProperty);
            set => SetValue(SupportedDraggingDirectionsProperty, value);
        }

        public uint Threshold
        {
            get => (uint)GetValue(ThresholdProperty);
            set => SetValue(ThresholdProperty, value);
        }

        /// <summary>The item on the shown card, null when all are swiped.</summary>
        public object TopItem => ItemsSource != null && TopIndex < ItemsSource.Count ? ItemsSource[TopIndex] : null;

        /// <summary>
        /// Swipes the top card to the given side, if it is one of the supported directions.
        /// </summary>
        public void InvokeSwipe(SwipeCardDirection direction)
        {
            var item = TopItem;
            if (item == null || (SupportedSwipeDirections & direction) != direction || direction == SwipeCardDirection.None)
                return;
            // The drag is instant: Start, OverThreshold and FinishedOverThreshold are raised back
            // to back with no animation, whereas the library raises Dragging as the finger moves.
            if ((SupportedDraggingDirections & direction) == direction)
            {
                Dragging?.Invoke(this, new DraggingCardEventArgs(item, direction, DraggingCardPosition.Start));
                Dragging?.Invoke(this, new DraggingCardEventArgs(item, direction, DraggingCardPosition.OverThreshold));
                Dragging?.Invoke(this, new DraggingCardEventArgs(item, direction, DraggingCardPosition.FinishedOverThreshold));
            }
            TopIndex++;
            ShowTopItem();
            Swiped?.Invoke(this, new SwipedCardEventArgs(item, direction));
        }

        private void ItemsSourceChanged(IList oldValue, IList newValue)
        {
            if (oldValue is INotifyCollectionChanged oldCollection)
                oldCollection.CollectionChanged -= ItemsChanged;
            if (newValue is INotifyCollectionChanged newCollection)
                newCollection.CollectionChanged += ItemsChanged;
            TopIndex = 0;
            ShowTopItem();
        }

        private void ItemsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            if (e.Action == NotifyCollectionChangedAction.Reset)
                TopIndex = 0;
            ShowTopItem();
        }

        /// <summary>
        /// Only the top card is built and shown; the library's view also lays out the next card
        /// beneath it.
        /// </summary>
        private void ShowTopItem()
        {
            var item = TopItem;
            if (item != null && Content != null && Content.BindingContext == item)
                return;
            var template = item != null && ItemTemplate is DataTemplateSelector selector ? selector.SelectTemplate(item, this) : ItemTemplate;
            if (item == null || template == null)
            {
                Content = null;
                return;
            }
            var card = (View)template.CreateContent();
            card.BindingContext = item;
            Content = card;
        }
    }
}
