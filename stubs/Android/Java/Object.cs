// Stand-in for Java.Lang.Object of Mono.Android: a managed peer of a Java object, known by its handle.
using System;
using Android.Runtime;
using Java.Interop;

namespace Java.Interop
{
	/// <summary>A managed peer of a Java object.</summary>
	public interface IJavaPeerable : IDisposable
	{
		JniObjectReference PeerReference { get; }
	}
}

namespace Java.Lang
{
	public partial class Object : IJavaObject, IJavaPeerable
	{
		IntPtr handle;

		public Object ()
		{
			handle = StandIn.Handles.Add (this);
		}

		public Object (IntPtr handle, JniHandleOwnership transfer)
		{
			SetHandle (handle, transfer);
		}

		public IntPtr Handle => handle;

		public JniObjectReference PeerReference => new JniObjectReference (handle);

		public virtual JniPeerMembers JniPeerMembers => null;

		protected virtual IntPtr ThresholdClass => IntPtr.Zero;

		protected virtual Type ThresholdType => GetType ();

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
		/// Nothing is released here, whereas Mono.Android drops the JNI reference and the peer
		/// mapping on dispose.
		/// </summary>
		protected virtual void Dispose (bool disposing)
		{
		}

		/// <summary>
		/// The ownership argument is ignored in this stub.
		/// </summary>
		public static T GetObject<T> (IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> StandIn.JavaClasses.GetObject<T> (handle);

		public static T GetObject<T> (IntPtr jnienv, IntPtr handle, JniHandleOwnership transfer) where T : class, IJavaObject
			=> StandIn.JavaClasses.GetObject<T> (handle);
	}
}
