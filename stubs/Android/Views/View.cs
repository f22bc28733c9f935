// Stand-in for Android.Views (View, ViewGroup, MotionEvent, LayoutInflater) and Android.Widget (TextView, EditText, FrameLayout):
// the native views of renderers; they keep what is set on them, nothing is drawn.
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;

namespace Android.Views
{
	public enum MotionEventActions
	{
		Down = 0,
		Up = 1,
		Cancel = 3,
	}

	public partial class MotionEvent : Java.Lang.Object
	{
		public MotionEvent (MotionEventActions action) => Action = action;
		public MotionEventActions Action { get; }
	}

	public partial class View : Java.Lang.Object
	{
		readonly Dictionary<int, View> children = new Dictionary<int, View> ();

		/// <summary>The views of this view's layout that the app looked up, in that order.</summary>
		public IEnumerable<View> FoundViews => children.Values;

		public View (Context context) => Context = context;

		public Context Context { get; }
		public Android.Content.Res.Resources Resources => Context.Resources;
		public float Elevation { get; set; }
		public Drawable Background { get; private set; }
		public int PaddingLeft { get; private set; }

		public event EventHandler<TouchEventArgs> Touch;

		/// <summary>A finger touching the view (what the screen does for a tap: Down, then Up).</summary>
		public bool PerformTouch (MotionEventActions action)
		{
			var e = new TouchEventArgs (Touch != null, new MotionEvent (action));
			Touch?.Invoke (this, e);
			return e.Handled;
		}

		/// <summary>The view of that id in this view's layout (created on first use: layouts are not inflated here).</summary>
		public T FindViewById<T> (int id) where T : View
		{
			if (!children.TryGetValue (id, out var v))
				children [id] = v = (T) Activator.CreateInstance (typeof (T), Context);
			return v as T;
		}

		public void SetBackground (Drawable background) => Background = background;

		public void SetBackgroundColor (Color color)
		{
			Background = null;
		}

		public void SetPadding (int left, int top, int right, int bottom)
		{
			PaddingLeft = left;
		}

		public class TouchEventArgs : EventArgs
		{
			public TouchEventArgs (bool handled, MotionEvent e)
			{
				Handled = handled;
				Event = e;
			}
			public bool Handled { get; set; }
			public MotionEvent Event { get; }
		}
	}

	public partial class ViewGroup : View
	{
		public ViewGroup (Context context) : base (context)
		{
		}

		public int LayoutId { get; internal set; }

		protected virtual void OnLayout (bool changed, int l, int t, int r, int b)
		{
		}
	}

	public partial class LayoutInflater : Java.Lang.Object
	{
		readonly Context context;

		public LayoutInflater (Context context) => this.context = context;

		public View Inflate (int resource, ViewGroup root) => new ViewGroup (context) { LayoutId = resource };
	}
}

namespace Android.Widget
{
	public partial class TextView : Android.Views.View
	{
		public TextView (Context context) : base (context)
		{
		}

		public string Text { get; set; }

		public void SetTypeface (Typeface tf, TypefaceStyle style)
		{
		}
	}

	public partial class EditText : TextView
	{
		public EditText (Context context) : base (context)
		{
		}
	}

	public partial class FrameLayout : Android.Views.ViewGroup
	{
		public FrameLayout (Context context) : base (context)
		{
		}
	}
}
