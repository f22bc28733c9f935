// Stand-in for the JNI value types of Java.Interop and Android.Runtime (JniObjectReference, JniArgumentValue, JValue, JniType).
using System;
using Android.Runtime;

namespace Java.Interop
{
	public struct JniObjectReference
	{
		public JniObjectReference (IntPtr handle) => Handle = handle;
		public IntPtr Handle { get; }
	}

	/// <summary>One JNI argument: a handle, int or boolean, read by the method signature.</summary>
	public struct JniArgumentValue
	{
		public readonly long Value;
		public JniArgumentValue (IntPtr value) => Value = value.ToInt64 ();
		public JniArgumentValue (bool value) => Value = value ? 1 : 0;
		public JniArgumentValue (int value) => Value = value;
	}

	/// <summary>A Java class, known by its handle in the table.</summary>
	public sealed class JniType
	{
		public JniType (string name)
		{
			Name = name;
			PeerReference = new JniObjectReference (StandIn.JavaClasses.ClassHandle (name));
		}
		public string Name { get; }
		public JniObjectReference PeerReference { get; }
	}
}

namespace Android.Runtime
{
	public struct JValue
	{
		public readonly long Value;
		public JValue (IntPtr value) => Value = value.ToInt64 ();
		public JValue (int value) => Value = value;
		public JValue (IJavaObject value) => Value = value == null ? 0 : value.Handle.ToInt64 ();
	}

	public static class JNINativeWrapper
	{
		/// <summary>No native boundary here: the delegate is used as it is.</summary>
		public static Delegate CreateDelegate (Delegate dlg) => dlg;
	}
}
