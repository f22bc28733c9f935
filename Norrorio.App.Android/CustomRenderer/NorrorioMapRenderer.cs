/*
 * Draws a NorrorioMap with Google Maps, giving every pin one scaled drawable icon and showing a
 * custom info window for pins that carry a task. OnElementChanged keeps the form's CustomPins list
 * and requests the native map. OnMapReady then wires the info-window click and installs this class
 * as the info-window adapter. Markers are matched back to their NorrorioPin by exact position, and
 * clicking the window of a pin with a task opens that task.
 */
using Android.Content;
using Android.Gms.Maps;
using Android.Gms.Maps.Model;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using Norrorio.App.Controls;
using System;
using System.Collections.Generic;
using Xamarin.Forms.Maps;
using Xamarin.Forms.Maps.Android;
using Xamarin.Forms.Platform.Android;
using View = Android.Views.View;

[assembly: Xamarin.Forms.ExportRenderer(typeof(Norrorio.App.Controls.NorrorioMap), typeof(Norrorio.App.Droid.CustomRenderer.NorrorioMapRenderer))]

namespace Norrorio.App.Droid.CustomRenderer
{
    public class NorrorioMapRenderer : MapRenderer, GoogleMap.IInfoWindowAdapter
    {
        /// <summary>
        /// Set from the new element before the native map is requested, then read by GetCustomPin.
        /// A marker with no entry here makes the info-window methods throw.
        /// </summary>
        List<NorrorioPin> customPins;

        public NorrorioMapRenderer(Context context) : base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Map> e)
        {
            base.OnElementChanged(e);

            // Detaching removes the click handler so the old map stops opening tasks.
            if (e.OldElement != null)
            {
                if (NativeMap != null)
                {
                    NativeMap.InfoWindowClick -= OnInfoWindowClick;
                }
            }

            if (e.NewElement != null)
            {
                var formsMap = (NorrorioMap)e.NewElement;
                customPins = formsMap.CustomPins;
                Control.GetMapAsync(this);
            }
        }

        protected override void OnMapReady(GoogleMap googleMap)
        {
            NativeMap = googleMap;
            // Clear drops any markers, shapes and overlays already on the native map.
            NativeMap.Clear();

            NativeMap.InfoWindowClick += OnInfoWindowClick;
            NativeMap.SetInfoWindowAdapter(this);
            NativeMap.UiSettings.ZoomControlsEnabled = Map.HasZoomEnabled;
            NativeMap.UiSettings.ZoomGesturesEnabled = Map.HasZoomEnabled;
            NativeMap.UiSettings.ScrollGesturesEnabled = Map.HasScrollEnabled;
            // Showing the user's location needs a location permission already granted; Google Maps
            // rejects the call otherwise.
            NativeMap.MyLocationEnabled = true;
        }

        /// <summary>
        /// The label becomes the marker title. Every pin gets the same icon: the drawable named
        /// mapin, scaled to 100 by 100 pixels.
        /// </summary>
        protected override MarkerOptions CreateMarker(Pin pin)
        {
            var marker = new MarkerOptions();
            marker.SetPosition(new Android.Gms.Maps.Model.LatLng(pin.Position.Latitude, pin.Position.Longitude));
            marker.SetTitle(pin.Label);
            marker.SetIcon(Android.Gms.Maps.Model.BitmapDescriptorFactory.FromBitmap(resizeMapIcons("MAPin", 100, 100)));
            return marker;
        }

        protected override void OnElementPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            base.OnElementPropertyChanged(sender, e);
        }

        protected override void OnLayout(bool changed, int l, int t, int r, int b)
        {
            base.OnLayout(changed, l, t, r, b);
        }

        /// <summary>
        /// Opens the task only for pins that have one; a marker not found in customPins throws.
        /// </summary>
        void OnInfoWindowClick(object sender, GoogleMap.InfoWindowClickEventArgs e)
        {
            var customPin = GetCustomPin(e.Marker);
            if (customPin == null)
            {
                throw new Exception("Custom pin not found");
            }

            if (customPin.TaskDefinition != null)
            {
                customPin.OpenTask();
            }
        }

        /// <summary>
        /// Called only when GetInfoWindow returns null, and returning null here as well gives the
        /// default window.
        /// </summary>
        public View GetInfoContents(Android.Gms.Maps.Model.Marker marker)
        {
            return null;
        }

        public View GetInfoWindow(Android.Gms.Maps.Model.Marker marker)
        {
            var inflater = Android.App.Application.Context.GetSystemService(Context.LayoutInflaterService) as Android.Views.LayoutInflater;
            if (inflater != null)
            {
                var customPin = GetCustomPin(marker);
                if (customPin == null)
                {
                    throw new Exception("Custom pin not found");
                }
                // A pin without a task gets the default info window.
                if (customPin.TaskDefinition == null)
                {
                    return null;
                }

                // Inflated without a parent. Each text label is filled only if the layout has it,
                // but EndDate.Value requires the task to have an end date.
                var view = inflater.Inflate(Resource.Layout.infoWindow, null);
                var titleLabel = view.FindViewById<Android.Widget.TextView>(Resource.Id.lblTitle);
                var descriptionLabel = view.FindViewById<Android.Widget.TextView>(Resource.Id.lblDescription);
                var endDateLabel = view.FindViewById<Android.Widget.TextView>(Resource.Id.lblEndDate);
                var pointsLabel = view.FindViewById<Android.Widget.TextView>(Resource.Id.lblPoints);

                if (titleLabel != null)
                {
                    titleLabel.Text = customPin.TaskDefinition.Title;
                }

                if (descriptionLabel != null)
                {
                    descriptionLabel.Text = customPin.TaskDefinition.LocationDescription;
                }

                if (endDateLabel != null)
                {
                    endDateLabel.Text = customPin.TaskDefinition.EndDate.Value.ToShortDateString();
                }

                if (pointsLabel != null)
                {
                    pointsLabel.Text = customPin.TaskDefinition.BonusPoints.ToString();
                }

                // The three icon views are used without null checks, so the layout must contain
                // them. They show Font Awesome glyphs in the font loaded from the asset.
                Typeface iconFont = Typeface.CreateFromAsset(Android.App.Application.Context.Assets, "FontAwesome.ttf");
                var GiftIcon = view.FindViewById<Android.Widget.TextView>(Resource.Id.imgGift);
                var LocationIcon = view.FindViewById<Android.Widget.TextView>(Resource.Id.imgLocation);
                var ClockIcon = view.FindViewById<Android.Widget.TextView>(Resource.Id.imgClock);
                GiftIcon.Text = FontAwesomeIcon.FAGift;
                GiftIcon.SetTypeface(iconFont, TypefaceStyle.Normal);
                LocationIcon.Text = FontAwesomeIcon.FAMapMarker;
                LocationIcon.SetTypeface(iconFont, TypefaceStyle.Normal);
                ClockIcon.Text = FontAwesomeIcon.FAClockO;
                ClockIcon.SetTypeface(iconFont, TypefaceStyle.Normal);

                return view;
            }
            return null;
        }

        /// <summary>
        /// Linear search by exact latitude and longitude equality. If two pins share a position,
        /// the first in the list wins.
        /// </summary>
        NorrorioPin GetCustomPin(Android.Gms.Maps.Model.Marker annotation)
        {
            var position = new Position(annotation.Position.Latitude, annotation.Position.Longitude);
            foreach (var pin in customPins)
            {
                if (pin.Pin.Position == position)
                {
                    return pin;
                }
            }
            return null;
        }

        /// <summary>
        /// Looks up the drawable by its lower-cased name in the app package (MAPin becomes mapin)
        /// and scales it to the given pixel size without filtering.
        /// </summary>
        public Bitmap resizeMapIcons(string iconName, int width, int height)
        {
            Bitmap imageBitmap = BitmapFactory.DecodeResource(Resources, Resources.GetIdentifier(iconName.ToLower(), "drawable", Android.App.Application.Context.PackageName));

            return Bitmap.CreateScaledBitmap(imageBitmap, width, height, false);

        }
    }
}
