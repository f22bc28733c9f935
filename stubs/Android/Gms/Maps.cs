// Stand-in for Google Play services Maps: the map keeps its markers and settings; nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Gms.Maps.Model;
using Android.Runtime;

namespace Android.Gms.Maps
{
	public interface IOnMapReadyCallback : IJavaObject
	{
		void OnMapReady (GoogleMap googleMap);
	}

	public partial class UiSettings : Java.Lang.Object
	{
		public bool ZoomControlsEnabled { get; set; }
		/// <summary>
		/// Gestures start disabled in this stub, unlike the real map, where zoom and scroll
		/// gestures start enabled.
		/// </summary>
		public bool ZoomGesturesEnabled { get; set; }
		public bool ScrollGesturesEnabled { get; set; }
	}

	public sealed partial class GoogleMap : Java.Lang.Object
	{
		IInfoWindowAdapter adapter;

		public UiSettings UiSettings { get; } = new UiSettings ();
		public bool MyLocationEnabled { get; set; }
		public List<Marker> Markers { get; } = new List<Marker> ();

		public event EventHandler<InfoWindowClickEventArgs> InfoWindowClick;

		public void Clear () => Markers.Clear ();

		public Marker AddMarker (MarkerOptions options)
		{
			var marker = new Marker (options);
			Markers.Add (marker);
			return marker;
		}

		public void SetInfoWindowAdapter (IInfoWindowAdapter adapter) => this.adapter = adapter;

		/// <summary>The info window of a marker (a tap on the marker): the adapter's view, or null for the default window.</summary>
		public Android.Views.View ShowInfoWindow (Marker marker) => adapter?.GetInfoWindow (marker) ?? adapter?.GetInfoContents (marker);

		/// <summary>A tap on the shown info window of a marker.</summary>
		public void PerformInfoWindowClick (Marker marker) => InfoWindowClick?.Invoke (this, new InfoWindowClickEventArgs (marker));

		public class InfoWindowClickEventArgs : EventArgs
		{
			public InfoWindowClickEventArgs (Marker marker) => Marker = marker;
			public Marker Marker { get; }
		}

		public interface IInfoWindowAdapter : IJavaObject
		{
			Android.Views.View GetInfoContents (Marker marker);
			Android.Views.View GetInfoWindow (Marker marker);
		}
	}

	public partial class MapView : Android.Widget.FrameLayout
	{
		public MapView (Context context) : base (context)
		{
		}

		/// <summary>The map is ready at once; the callback runs on the main thread as on the phone.</summary>
		public void GetMapAsync (IOnMapReadyCallback callback)
		{
			var map = new GoogleMap ();
			StandIn.Phone.Post (() => callback.OnMapReady (map));
		}
	}
}

namespace Android.Gms.Maps.Model
{
	public partial class LatLng : Java.Lang.Object
	{
		public LatLng (double latitude, double longitude)
		{
			Latitude = latitude;
			Longitude = longitude;
		}

		public double Latitude { get; }
		public double Longitude { get; }
	}

	public partial class BitmapDescriptor : Java.Lang.Object
	{
		internal BitmapDescriptor (Android.Graphics.Bitmap bitmap) => Bitmap = bitmap;
		public Android.Graphics.Bitmap Bitmap { get; }
	}

	public static class BitmapDescriptorFactory
	{
		public static BitmapDescriptor FromBitmap (Android.Graphics.Bitmap image) => new BitmapDescriptor (image);
	}

	public partial class MarkerOptions : Java.Lang.Object
	{
		public LatLng Position { get; private set; }
		public string Title { get; private set; }

		public MarkerOptions SetPosition (LatLng latlng) { Position = latlng; return this; }
		public MarkerOptions SetTitle (string title) { Title = title; return this; }
		/// <summary>
		/// The icon is dropped in this stub, so markers keep only position and title, unlike the
		/// real options, which keep it.
		/// </summary>
		public MarkerOptions SetIcon (BitmapDescriptor icon) => this;
	}

	public sealed partial class Marker : Java.Lang.Object
	{
		internal Marker (MarkerOptions options)
		{
			Position = options.Position;
			Title = options.Title;
		}

		public LatLng Position { get; }
		public string Title { get; }
	}
}
