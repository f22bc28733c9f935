// Stand-in for Android.Widget.RemoteViews and Android.Appwidget: the home-screen widget's rows, kept as texts per view id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Android.App;
using Android.Content;

namespace Android.Widget
{
	public partial class RemoteViews : Java.Lang.Object
	{
		public RemoteViews (string packageName, int layoutId)
		{
			PackageName = packageName;
			LayoutId = layoutId;
		}

		public string PackageName { get; }
		public int LayoutId { get; }
		/// <summary>Text set per view id, in the order set.</summary>
		public Dictionary<int, string> Texts { get; } = new Dictionary<int, string> ();
		/// <summary>Child views added per container view id.</summary>
		public Dictionary<int, List<RemoteViews>> Children { get; } = new Dictionary<int, List<RemoteViews>> ();
		public Dictionary<int, PendingIntent> Clicks { get; } = new Dictionary<int, PendingIntent> ();

		public void RemoveAllViews (int viewId) => Children.Remove (viewId);

		public void AddView (int viewId, RemoteViews nestedView)
		{
			if (!Children.TryGetValue (viewId, out var list))
				Children [viewId] = list = new List<RemoteViews> ();
			list.Add (nestedView);
		}

		public void SetTextViewText (int viewId, string text) => Texts [viewId] = text;

		public void SetOnClickPendingIntent (int viewId, PendingIntent pendingIntent) => Clicks [viewId] = pendingIntent;

		/// <summary>All rows: this view's texts joined, then the children's, one line each.</summary>
		public IEnumerable<string> Rows ()
		{
			if (Texts.Count > 0)
				yield return string.Join (" | ", Texts.Values);
			foreach (var child in Children.Values.SelectMany (c => c))
				foreach (var row in child.Rows ())
					yield return row;
		}

		public string Describe ()
		{
			var sb = new StringBuilder ();
			foreach (var row in Rows ())
				sb.AppendLine ("  " + row);
			foreach (var click in Clicks.Values)
				sb.AppendLine ("  (tap opens " + click.Intent + ")");
			return sb.ToString ().TrimEnd ();
		}
	}
}

namespace Android.Appwidget
{
	public partial class AppWidgetManager : Java.Lang.Object
	{
		public const string ActionAppwidgetUpdate = "android.appwidget.action.APPWIDGET_UPDATE";
		public const string ExtraAppwidgetIds = "appWidgetIds";

		public static AppWidgetManager GetInstance (Context context) => new AppWidgetManager ();

		/// <summary>
		/// The provider argument is ignored, so Phone.Widget is replaced whatever provider is
		/// given. Android updates only the widgets that belong to that provider.
		/// </summary>
		public void UpdateAppWidget (ComponentName provider, Android.Widget.RemoteViews views) => StandIn.Phone.UpdateWidget (views);
	}

	public partial class AppWidgetProvider : BroadcastReceiver
	{
		public virtual void OnUpdate (Context context, AppWidgetManager appWidgetManager, int [] appWidgetIds)
		{
		}

		/// <summary>As on Android: APPWIDGET_UPDATE becomes OnUpdate.</summary>
		public override void OnReceive (Context context, Intent intent)
		{
			if (intent?.Action == AppWidgetManager.ActionAppwidgetUpdate)
				OnUpdate (context, AppWidgetManager.GetInstance (context), new [] { intent.GetIntExtra (AppWidgetManager.ExtraAppwidgetIds, 1) });
		}
	}
}

namespace Android.Content
{
	public partial class ComponentName : Java.Lang.Object
	{
		/// <summary>
		/// The context is ignored, so no package name is kept, only the class name. Android's
		/// ComponentName takes its package from the context.
		/// </summary>
		public ComponentName (Context context, string className) => ClassName = className;
		public string ClassName { get; }
	}

	public abstract partial class BroadcastReceiver : Java.Lang.Object
	{
		protected BroadcastReceiver ()
		{
		}

		protected BroadcastReceiver (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public abstract void OnReceive (Context context, Intent intent);

		/// <summary>Keeps the broadcast open after OnReceive returns, until the result's Finish.</summary>
		public PendingResult GoAsync () => Pending = new PendingResult ();

		internal PendingResult Pending { get; private set; }

		public sealed class PendingResult : Java.Lang.Object
		{
			readonly System.Threading.Tasks.TaskCompletionSource<bool> finished = new System.Threading.Tasks.TaskCompletionSource<bool> ();

			internal System.Threading.Tasks.Task Finished => finished.Task;

			public void Finish () => finished.TrySetResult (true);
		}
	}
}
