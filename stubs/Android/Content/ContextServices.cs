// Stand-in for Context.GetSystemService/Assets/Resources and Android.Content.Res (Resources, AssetManager).
using System;
using System.Linq;
using System.Reflection;

namespace Android.Content
{
	public partial class Context
	{
		/// <summary>
		/// This stub builds a new manager on each call and gives null for any other name, unlike
		/// Android, which hands back one shared service per name.
		/// </summary>
		public virtual Java.Lang.Object GetSystemService (string name)
		{
			switch (name) {
			case AudioService: return new Android.Media.AudioManager ();
			case LocationService: return new Android.Locations.LocationManager ();
			case NotificationService: return new Android.App.NotificationManager ();
			case LayoutInflaterService: return new Android.Views.LayoutInflater (this);
			default: return null;
			}
		}

		public virtual Android.Content.Res.AssetManager Assets => new Android.Content.Res.AssetManager ();

		public virtual Android.Content.Res.Resources Resources => new Android.Content.Res.Resources ();
	}
}

namespace Android.Content.Res
{
	public partial class AssetManager : Java.Lang.Object
	{
	}

	public partial class Resources : Java.Lang.Object
	{
		/// <summary>The id of a resource by name, read from the app's generated Resource class (Resource.Drawable.name...); 0 if none.</summary>
		public int GetIdentifier (string name, string defType, string defPackage)
		{
			// This stub ignores defPackage, unlike Android.
			var nested = char.ToUpperInvariant (defType [0]) + defType.Substring (1);
			foreach (var a in AppDomain.CurrentDomain.GetAssemblies ().Where (a => !a.IsDynamic)) {
				Type [] types;
				try {
					types = a.GetTypes ();
				} catch (ReflectionTypeLoadException e) {
					types = e.Types.Where (t => t != null).ToArray ();
				}
				foreach (var t in types.Where (t => t.Name == nested && t.DeclaringType?.Name == "Resource"))
					if (t.GetField (name, BindingFlags.Public | BindingFlags.Static) is FieldInfo f && f.FieldType == typeof (int))
						return (int) f.GetValue (null);
			}
			return 0;
		}
	}
}
