// Stand-in for the Java VM's object references: every Java object is a handle in one table.
using System;
using System.Collections.Generic;

namespace StandIn
{
	/// <summary>The handle table: handle -> Java-side object, and handle -> managed peer (IJavaObject).</summary>
	public static class Handles
	{
		static readonly object gate = new object ();
		static readonly Dictionary<IntPtr, object> targets = new Dictionary<IntPtr, object> ();
		static readonly Dictionary<IntPtr, Android.Runtime.IJavaObject> peers = new Dictionary<IntPtr, Android.Runtime.IJavaObject> ();
		static long next = 0x1000;

		/// <summary>Gives a Java-side object (a stand-in Java instance, a string, an array, a peer) a new handle.</summary>
		public static IntPtr Add (object target)
		{
			lock (gate) {
				var h = new IntPtr (next += 8);
				targets [h] = target;
				if (target is Android.Runtime.IJavaObject o)
					peers [h] = o;
				return h;
			}
		}

		public static object Get (IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			lock (gate)
				return targets.TryGetValue (handle, out var t) ? t : throw new InvalidOperationException ($"JNI: no object for handle 0x{handle.ToInt64 ():x}");
		}

		public static Android.Runtime.IJavaObject Peer (IntPtr handle)
		{
			lock (gate)
				return peers.TryGetValue (handle, out var p) ? p : null;
		}

		internal static void SetPeer (IntPtr handle, Android.Runtime.IJavaObject peer)
		{
			lock (gate) {
				peers [handle] = peer;
				if (!targets.TryGetValue (handle, out var t) || t == null)
					targets [handle] = peer;
			}
		}
	}
}
