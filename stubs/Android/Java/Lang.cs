// Stand-in for Java.Lang (Throwable, Exception, Enum, Class) and Java.Util.Date of Mono.Android.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Lang
{
	public partial class Throwable : System.Exception, IJavaObject, IJavaPeerable
	{
		IntPtr handle;

		public Throwable (string message) : base (message) => handle = StandIn.Handles.Add (this);

		public Throwable (IntPtr handle, JniHandleOwnership transfer) : base (StandIn.Handles.Get (handle) is StandIn.JavaInstance ji && ji.Fields.TryGetValue ("message", out var m) ? m as string : null)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;
		public JniObjectReference PeerReference => new JniObjectReference (handle);

		protected void SetHandle (IntPtr value, JniHandleOwnership transfer)
		{
			handle = value;
			if (value != IntPtr.Zero)
				StandIn.Handles.SetPeer (value, this);
		}

		public void Dispose ()
		{
			Dispose (true);
			GC.SuppressFinalize (this);
		}

		/// <summary>
		/// Disposing does nothing in this stub and the handle stays in the table, unlike
		/// Mono.Android, which releases the Java reference.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
		}
	}

	public partial class Exception : Throwable
	{
		public Exception (string message) : base (message)
		{
		}

		public Exception (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	public abstract partial class Enum : Object
	{
		protected Enum (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
		{
		}
	}

	public sealed partial class Class : Object
	{
		Class (Type type) => Type = type;

		/// <summary>The .NET type this Java class stands for.</summary>
		public Type Type { get; }

		/// <summary>The Java class name (dotted).</summary>
		public string Name => StandIn.JavaClasses.JavaName (Type).Replace ('/', '.');

		public static Class FromType (Type type) => new Class (type);
	}
}

namespace Java.Util
{
	public partial class Date : Java.Lang.Object
	{
		public Date (DateTime value) => Value = value;

		/// <summary>The moment this Date stands for.</summary>
		public DateTime Value { get; set; }
	}
}
