// Stand-in for Android.Runtime.JNIEnv: the JNI functions the binding calls, over the handle table of StandIn.Handles.
using System;

namespace Android.Runtime
{
	public static class JNIEnv
	{
		public static IntPtr NewString (string text) => text == null ? IntPtr.Zero : StandIn.Handles.Add (text);

		public static string GetString (IntPtr value, JniHandleOwnership transfer) => StandIn.Handles.Get (value)?.ToString ();

		public static Array GetArray (IntPtr array_ptr, JniHandleOwnership transfer, Type element_type)
		{
			if (array_ptr == IntPtr.Zero)
				return null;
			var items = (System.Collections.IList) StandIn.Handles.Get (array_ptr);
			var result = Array.CreateInstance (element_type, items.Count);
			for (int i = 0; i < items.Count; i++)
				result.SetValue (element_type == typeof (string) ? items [i]?.ToString ()
					: element_type.IsInstanceOfType (items [i]) ? items [i]
					: StandIn.JavaClasses.GetObject (element_type, StandIn.JavaClasses.ToHandle (items [i])), i);
			return result;
		}

		public static void DeleteLocalRef (IntPtr jobject)
		{
		}

		/// <summary>
		/// The same handle comes back in this stub, where real JNI gives a separate global
		/// reference; deleting references does nothing here.
		/// </summary>
		public static IntPtr NewGlobalRef (IntPtr jobject) => jobject;

		public static void DeleteGlobalRef (IntPtr jobject)
		{
		}

		public static IntPtr GetObjectClass (IntPtr jobject) => StandIn.JavaClasses.ClassHandle (StandIn.JavaClasses.ClassOf (jobject));

		public static string GetClassNameFromInstance (IntPtr jobject) => StandIn.JavaClasses.ClassOf (jobject).Replace ('/', '.');

		public static bool IsInstanceOf (IntPtr obj, IntPtr clazz)
			=> StandIn.JavaClasses.IsInstanceOf (obj, ((StandIn.JavaClass) StandIn.Handles.Get (clazz)).Name);

		public static IntPtr GetMethodID (IntPtr kls, string name, string signature) => StandIn.JavaClasses.MethodIdOf (kls, name, signature);

		public static unsafe void CallVoidMethod (IntPtr jobject, IntPtr jmethod, JValue* parms)
			=> StandIn.JavaClasses.CallById (jobject, jmethod, StandIn.JavaClasses.ReadArgs (StandIn.JavaClasses.SignatureOf (jmethod), parms));

		public static void CallVoidMethod (IntPtr jobject, IntPtr jmethod)
			=> StandIn.JavaClasses.CallById (jobject, jmethod, new object [0]);

		public static IntPtr StartCreateInstance (string jniClassName, string constructorSignature, params JValue [] constructorParameters)
		{
			unsafe {
				fixed (JValue* p = constructorParameters)
					return StandIn.JavaClasses.NewObject (jniClassName, constructorSignature, StandIn.JavaClasses.ReadArgs (constructorSignature, p));
			}
		}

		/// <summary>The Java constructor already ran in StartCreateInstance.</summary>
		public static void FinishCreateInstance (IntPtr instance, string constructorSignature, params JValue [] constructorParameters)
		{
		}
	}
}
