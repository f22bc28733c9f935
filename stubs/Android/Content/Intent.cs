// Stand-in for Android.Content.Intent: action, extras, target component (class or Java class name) and flags.
using System;
using System.Collections.Generic;
using Android.OS;

namespace Android.Content
{
	[Flags]
	public enum ActivityFlags
	{
		ClearTop = 0x04000000,
	}

	public partial class Intent : Java.Lang.Object
	{
		public const string ActionMain = "android.intent.action.MAIN";
		public const string ActionView = "android.intent.action.VIEW";
		public const string ActionBootCompleted = "android.intent.action.BOOT_COMPLETED";
		public const string CategoryDefault = "android.intent.category.DEFAULT";
		public const string CategoryBrowsable = "android.intent.category.BROWSABLE";

		public Intent ()
		{
		}

		public Intent (string action)
		{
			Action = action;
		}

		public Intent (Context packageContext, Type type)
		{
			ComponentType = type;
		}

		public string Action { get; set; }

		/// <summary>The app class this intent is addressed to (Intent(Context, Type)).</summary>
		public Type ComponentType { get; set; }

		/// <summary>The component this intent names by its Java class (SetClassName), e.g. an activity of an SDK.</summary>
		public string ClassName { get; set; }

		public ActivityFlags Flags { get; set; }

		public Bundle Extras { get; } = new Bundle ();

		public Intent AddFlags (ActivityFlags flags)
		{
			Flags |= flags;
			return this;
		}

		public Intent SetClassName (string packageName, string className)
		{
			ClassName = packageName + "/" + className;
			return this;
		}

		public Intent PutExtra (string name, int value)
		{
			Extras.PutInt (name, value);
			return this;
		}

		public int GetIntExtra (string name, int defaultValue) => Extras.ContainsKey (name) ? Extras.GetInt (name) : defaultValue;

		public bool HasExtra (string name) => Extras.ContainsKey (name);

		public override string ToString ()
			=> $"Intent {{ {(Action != null ? "act=" + Action + " " : "")}{(ComponentType != null ? "cmp=" + ComponentType.FullName + " " : "")}{(ClassName != null ? "cmp=" + ClassName + " " : "")}{(Flags != 0 ? "flg=" + Flags + " " : "")}}}";
	}
}
