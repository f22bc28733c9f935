// Stand-in for the phone's system parts the app reads: Manifest permissions, Build.VERSION, Log, LocationManager,
// AudioManager, Icu Calendar, ResourceIdManager, and AndroidX ActivityCompat/ContextCompat. State lives in StandIn.Phone.
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using StandIn;

namespace Android
{
	public static class Manifest
	{
		public static class Permission
		{
			public const string AccessFineLocation = "android.permission.ACCESS_FINE_LOCATION";
			public const string PostNotifications = "android.permission.POST_NOTIFICATIONS";
		}
	}
}

namespace Android.OS
{
	public enum BuildVersionCodes
	{
		Tiramisu = 33,
	}

	public static class Build
	{
		public static class VERSION
		{
			public static BuildVersionCodes SdkInt => (BuildVersionCodes) Phone.SdkInt;
		}
	}
}

namespace Android.Util
{
	public static class Log
	{
		static int Write (string level, string tag, string msg)
		{
			lock (Phone.Logcat)
				Phone.Logcat.Add ($"{level}/{tag}: {msg}");
			return 0;
		}

		public static int Error (string tag, string msg) => Write ("E", tag, msg);
		public static int Error (string tag, string format, params object [] args) => Write ("E", tag, string.Format (format, args));
		public static int Info (string tag, string msg) => Write ("I", tag, msg);
		public static int Info (string tag, string format, params object [] args) => Write ("I", tag, string.Format (format, args));
	}
}

namespace Android.Locations
{
	public partial class LocationManager : Java.Lang.Object
	{
		public const string GpsProvider = "gps";

		public bool IsProviderEnabled (string provider) => provider == GpsProvider && Phone.GpsEnabled;
	}
}

namespace Android.Media
{
	public enum Stream
	{
		Music = 3,
	}

	public partial class AudioManager : Java.Lang.Object
	{
		public int GetStreamVolume (Stream streamType) => Phone.MusicVolume;
	}
}

namespace Android.Icu.Util
{
	public enum CalendarField
	{
		Year = 1,
		Month = 2,
		DayOfMonth = 5,
	}

	/// <summary>A lenient calendar as Java's: Month counts from 0, out-of-range values roll over (day 0 is the last day of the month before).</summary>
	public partial class Calendar : Java.Lang.Object
	{
		int year, month, day;
		readonly TimeSpan timeOfDay;

		Calendar (DateTime now)
		{
			year = now.Year;
			month = now.Month - 1;
			day = now.Day;
			timeOfDay = now.TimeOfDay;
		}

		public static Calendar Instance => new Calendar (DateTime.Now);

		public void Set (CalendarField field, int value)
		{
			switch (field) {
			case CalendarField.Year: year = value; break;
			case CalendarField.Month: month = value; break;
			case CalendarField.DayOfMonth: day = value; break;
			}
		}

		public Java.Util.Date Time => new Java.Util.Date (new DateTime (year, 1, 1).AddMonths (month).AddDays (day - 1) + timeOfDay);
	}
}

namespace Android.Runtime
{
	public static class ResourceIdManager
	{
		/// <summary>Resource ids are fixed at build here; nothing to update.</summary>
		public static void UpdateIdValues ()
		{
		}
	}
}

namespace AndroidX.Core.App
{
	public static class ActivityCompat
	{
		public static void RequestPermissions (Activity activity, string [] permissions, int requestCode)
			=> Phone.Post (() => Phone.RequestPermissions (activity, permissions, requestCode));
	}
}

namespace AndroidX.Core.Content
{
	public static class ContextCompat
	{
		public static Permission CheckSelfPermission (Context context, string permission)
			=> Phone.IsGranted (permission) ? Permission.Granted : Permission.Denied;

		/// <summary>The app's colour resources are not read here: every colour is the stand-in accent.</summary>
		public static int GetColor (Context context, int id) => unchecked ((int) 0xff1e88e5);
	}
}
