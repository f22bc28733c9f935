// Stands in for Xamarin.Forms.Maps.Android's MapRenderer: a MapView for the Forms Map; when the Google map is ready
// the renderer keeps it and draws a marker for each pin.
using System.Collections.Specialized;
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Xamarin.Forms.Platform.Android;

namespace Xamarin.Forms.Maps.Android
{
    public class MapRenderer : ViewRenderer<Map, MapView>, IOnMapReadyCallback
    {
        public MapRenderer(Context context) : base(context)
        {
        }

        protected GoogleMap NativeMap { get; set; }

        /// <summary>The Google map once it is ready (for the screen).</summary>
        internal GoogleMap ReadyMap => NativeMap;

        protected Map Map => Element;

        protected override MapView CreateNativeControl() => new MapView(Context);

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);
            if (e.OldElement != null)
                ((INotifyCollectionChanged)e.OldElement.Pins).CollectionChanged -= OnPinsChanged;
            if (e.NewElement != null)
            {
                ((INotifyCollectionChanged)e.NewElement.Pins).CollectionChanged += OnPinsChanged;
                Control.GetMapAsync(this);
            }
        }

        void IOnMapReadyCallback.OnMapReady(GoogleMap map)
        {
            NativeMap = map;
            OnMapReady(map);
            AddPins();
        }

        protected virtual void OnMapReady(GoogleMap map)
        {
        }

        protected virtual MarkerOptions CreateMarker(Pin pin) =>
            new MarkerOptions().SetPosition(new LatLng(pin.Position.Latitude, pin.Position.Longitude)).SetTitle(pin.Label);

        /// <summary>
        /// Any change to the pins clears every marker and redraws all pins in this stub, whereas
        /// Xamarin.Forms.Maps adds or removes only the markers of the pins that changed.
        /// </summary>
        void OnPinsChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            NativeMap?.Clear();
            AddPins();
        }

        void AddPins()
        {
            if (NativeMap == null)
                return;
            foreach (var pin in Map.Pins)
                NativeMap.AddMarker(CreateMarker(pin));
        }
    }
}
