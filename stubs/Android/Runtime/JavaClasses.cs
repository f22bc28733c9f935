// Stand-in for the Java side of JNI: small stand-in Java classes registered by JNI name, and the dispatch of calls
// by class name and "name.signature" to them. An unknown class member throws naming it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Android.Runtime;
using Java.Interop;

namespace StandIn
{
	/// <summary>An instance of a stand-in Java class; Fields keeps its state.</summary>
	public sealed class JavaInstance
	{
		internal JavaInstance (JavaClass cls) => Class = cls;
		public JavaClass Class { get; }
		public IntPtr Handle { get; internal set; }
		public Dictionary<string, object> Fields { get; } = new Dictionary<string, object> ();
		public override string ToString () => Class.Name + "@" + Handle.ToInt64 ().ToString ("x");
	}

	/// <summary>
	/// A stand-in Java class. Members are keyed "name.signature" as in the bindings, e.g.
	/// <c>Static("isInitialized.()Z", args => true)</c>. Arguments arrive as Java-side values: bool, int, long,
	/// string, JavaInstance, or the managed peer (Context, Activity, Intent, listener implementors...).
	/// </summary>
	public sealed class JavaClass
	{
		internal readonly Dictionary<string, Action<JavaInstance, object []>> ctors = new Dictionary<string, Action<JavaInstance, object []>> ();
		internal readonly Dictionary<string, Func<object, object [], object>> methods = new Dictionary<string, Func<object, object [], object>> ();
		internal readonly Dictionary<string, Func<object [], object>> statics = new Dictionary<string, Func<object [], object>> ();
		internal readonly Dictionary<string, Func<object>> fields = new Dictionary<string, Func<object>> ();

		internal JavaClass (string name) => Name = name;

		public string Name { get; }
		public string Super { get; private set; } = "java/lang/Object";
		public bool Registered { get; internal set; }

		public JavaClass Extends (string super) { Super = super; return this; }
		public JavaClass Constructor (string signature, Action<JavaInstance, object []> body) { ctors [signature] = body; return this; }
		public JavaClass Method (string nameAndSignature, Func<object, object [], object> body) { methods [nameAndSignature] = body; return this; }
		public JavaClass Static (string nameAndSignature, Func<object [], object> body) { statics [nameAndSignature] = body; return this; }
		public JavaClass Field (string nameAndSignature, Func<object> value) { fields [nameAndSignature] = value; return this; }

		/// <summary>This class, then its superclasses.</summary>
		internal IEnumerable<JavaClass> Chain ()
		{
			for (var c = this; c != null; c = c.Name == "java/lang/Object" ? null : JavaClasses.Get (c.Super))
				yield return c;
		}
	}

	public static class JavaClasses
	{
		sealed class MethodId
		{
			public string Name, Signature;
		}

		static readonly object gate = new object ();
		static readonly Dictionary<string, JavaClass> classes = new Dictionary<string, JavaClass> ();
		static readonly Dictionary<string, IntPtr> classHandles = new Dictionary<string, IntPtr> ();

		/// <summary>Registers (or returns the registered) stand-in Java class of that JNI name, e.g. "io/adjoe/sdk/Adjoe".</summary>
		public static JavaClass Register (string jniName)
		{
			var c = Get (jniName);
			c.Registered = true;
			return c;
		}

		internal static JavaClass Get (string jniName)
		{
			lock (gate) {
				if (!classes.TryGetValue (jniName, out var c))
					classes [jniName] = c = new JavaClass (jniName);
				return c;
			}
		}

		public static IntPtr ClassHandle (string jniName)
		{
			var c = Get (jniName);
			lock (gate) {
				if (!classHandles.TryGetValue (jniName, out var h))
					classHandles [jniName] = h = Handles.Add (c);
				return h;
			}
		}

		static Exception Unknown (string cls, string member) => new NotSupportedException ($"JNI stand-in: no Java member {cls}.{member}");

		public static object CallStatic (string cls, string name, string sig, object [] args)
		{
			var key = name + "." + sig;
			foreach (var c in Get (cls).Chain ())
				if (c.statics.TryGetValue (key, out var body))
					return Returned (sig, body (args));
			throw Unknown (cls, key);
		}

		/// <summary>A call from managed code into the Java object of handle self (declared on class declaringClass).</summary>
		public static object CallInstance (IntPtr self, string declaringClass, string name, string sig, object [] args)
		{
			var target = Handles.Get (self);
			var key = name + "." + sig;
			var start = target is JavaInstance ji ? ji.Class : Get (declaringClass);
			foreach (var c in start.Chain ())
				if (c.methods.TryGetValue (key, out var body))
					return Returned (sig, body (target, args));
			throw Unknown (start.Name, key);
		}

		public static IntPtr NewObject (string cls, string sig, object [] args)
		{
			var c = Get (cls);
			if (!c.Registered)  // a managed class (listener implementor, app subclass): its peer is the Java object
				return Handles.Add (null);
			if (!c.ctors.TryGetValue (sig, out var body))
				throw Unknown (cls, "<init>." + sig);
			var instance = new JavaInstance (c);
			instance.Handle = Handles.Add (instance);
			body (instance, args);
			return instance.Handle;
		}

		public static object GetStaticField (string cls, string name, string sig)
		{
			var key = name + "." + sig;
			foreach (var c in Get (cls).Chain ())
				if (c.fields.TryGetValue (key, out var value))
					return value ();
			throw Unknown (cls, key);
		}

		/// <summary>Creates an instance of a registered stand-in class from stand-in Java code (no constructor body runs).</summary>
		public static JavaInstance New (string cls)
		{
			var instance = new JavaInstance (Register (cls));
			instance.Handle = Handles.Add (instance);
			return instance;
		}

		/// <summary>
		/// Calls a Java method on target, as Java code would: a JavaInstance goes to its class's stand-in; a managed peer
		/// (for example a listener the app passed in) to its C# method that carries [Register(name, sig)], or else to the
		/// method of the same name (first letter upper-case) with as many parameters.
		/// </summary>
		public static object Call (object target, string name, string sig, params object [] args)
		{
			if (target is JavaInstance ji) {
				var key = name + "." + sig;
				foreach (var c in ji.Class.Chain ())
					if (c.methods.TryGetValue (key, out var body))
						return Returned (sig, body (ji, args));
				throw Unknown (ji.Class.Name, key);
			}
			if (target == null)
				throw new NullReferenceException ($"JNI stand-in: {name}{sig} called on null");
			var method = ManagedMethod (target.GetType (), name, sig, args.Length)
				?? throw Unknown (JavaName (target.GetType ()), name + "." + sig);
			var ps = method.GetParameters ();
			var values = new object [ps.Length];
			for (int i = 0; i < ps.Length; i++)
				values [i] = ToManaged (args [i], ps [i].ParameterType);
			return method.Invoke (target, values);
		}

		static MethodInfo ManagedMethod (Type type, string name, string sig, int count)
		{
			var candidates = new List<MethodInfo> ();
			foreach (var iface in type.GetInterfaces ()) {
				var map = type.GetInterfaceMap (iface);
				for (int i = 0; i < map.InterfaceMethods.Length; i++) {
					var r = map.InterfaceMethods [i].GetCustomAttribute<RegisterAttribute> ();
					if (r != null && r.Name == name && r.Signature == sig)
						return map.TargetMethods [i];
				}
			}
			const BindingFlags all = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var m in type.GetMethods (all)) {
				var r = m.GetCustomAttribute<RegisterAttribute> ();
				if (r != null && r.Name == name && r.Signature == sig)
					return m;
			}
			var pascal = char.ToUpperInvariant (name [0]) + name.Substring (1);
			return type.GetMethods (all).FirstOrDefault (m => m.Name == pascal && m.GetParameters ().Length == count);
		}

		static object ToManaged (object javaValue, Type type)
		{
			if (javaValue == null || type.IsInstanceOfType (javaValue))
				return javaValue;
			if (typeof (IJavaObject).IsAssignableFrom (type))
				return GetObject (type, ToHandle (javaValue));
			if (type == typeof (string))
				return javaValue.ToString ();
			return Convert.ChangeType (javaValue, type);
		}

		static object Returned (string sig, object value)
		{
			switch (sig [sig.LastIndexOf (')') + 1]) {
			case 'V': return null;
			case 'Z': return value is bool b && b;
			case 'I': return value == null ? 0 : Convert.ToInt32 (value);
			case 'J': return value == null ? 0L : Convert.ToInt64 (value);
			default: return value;
			}
		}

		/// <summary>The parameter descriptors of a JNI method signature.</summary>
		static List<string> Parameters (string sig)
		{
			var list = new List<string> ();
			int i = sig.IndexOf ('(') + 1;
			while (sig [i] != ')') {
				int start = i;
				while (sig [i] == '[')
					i++;
				if (sig [i] == 'L')
					i = sig.IndexOf (';', i);
				i++;
				list.Add (sig.Substring (start, i - start));
			}
			return list;
		}

		static object FromRaw (string descriptor, long raw)
		{
			switch (descriptor [0]) {
			case 'Z': return raw != 0;
			case 'I': return (int) raw;
			case 'J': return raw;
			default: return Handles.Get (new IntPtr (raw));
			}
		}

		public static unsafe object [] ReadArgs (string sig, JniArgumentValue* args)
		{
			var ps = Parameters (sig);
			var values = new object [ps.Count];
			for (int i = 0; i < ps.Count; i++)
				values [i] = FromRaw (ps [i], args [i].Value);
			return values;
		}

		public static unsafe object [] ReadArgs (string sig, JValue* args)
		{
			var ps = Parameters (sig);
			var values = new object [ps.Count];
			for (int i = 0; i < ps.Count; i++)
				values [i] = FromRaw (ps [i], args [i].Value);
			return values;
		}

		/// <summary>The handle of a Java-side value (a string or array gets a new handle).</summary>
		public static IntPtr ToHandle (object javaValue)
		{
			switch (javaValue) {
			case null: return IntPtr.Zero;
			case IJavaObject o: return o.Handle;
			case JavaInstance ji: return ji.Handle;
			case JavaClass c: return ClassHandle (c.Name);
			default: return Handles.Add (javaValue);
			}
		}

		/// <summary>The JNI name of a managed type: its [Register] name, or a name made from the .NET name.</summary>
		public static string JavaName (Type type)
		{
			var r = type.GetCustomAttribute<RegisterAttribute> (false);
			return r != null ? r.Name : "crc64/" + type.FullName.Replace ('.', '/').Replace ('+', '_');
		}

		static IEnumerable<string> JavaNames (Type type)
		{
			for (var t = type; t != null; t = t.BaseType)
				yield return JavaName (t);
			foreach (var i in type.GetInterfaces ())
				if (i.GetCustomAttribute<RegisterAttribute> () is RegisterAttribute r)
					yield return r.Name;
			yield return "java/lang/Object";
		}

		internal static string ClassOf (IntPtr handle)
		{
			switch (Handles.Get (handle)) {
			case JavaInstance ji: return ji.Class.Name;
			case string: return "java/lang/String";
			case JavaClass: return "java/lang/Class";
			}
			return Handles.Peer (handle) is IJavaObject p ? JavaName (p.GetType ()) : "java/lang/Object";
		}

		internal static bool IsInstanceOf (IntPtr handle, string cls)
		{
			var target = Handles.Get (handle);
			if (target is JavaInstance ji)
				return ji.Class.Chain ().Any (c => c.Name == cls) || cls == "java/lang/Object";
			if (Handles.Peer (handle) is IJavaObject p)
				return JavaNames (p.GetType ()).Contains (cls);
			return cls == "java/lang/Object" || (target is string && cls == "java/lang/String");
		}

		internal static IntPtr MethodIdOf (IntPtr classHandle, string name, string sig)
			=> Handles.Add (new MethodId { Name = name, Signature = sig });

		internal static object CallById (IntPtr self, IntPtr methodId, object [] args)
		{
			var id = (MethodId) Handles.Get (methodId);
			var target = Handles.Get (self);
			if (target is JavaInstance)
				return Call (target, id.Name, id.Signature, args);
			return Call (Handles.Peer (self) ?? target, id.Name, id.Signature, args);
		}

		internal static string SignatureOf (IntPtr methodId) => ((MethodId) Handles.Get (methodId)).Signature;

		public static T GetObject<T> (IntPtr handle) where T : class, IJavaObject => (T) GetObject (typeof (T), handle);

		/// <summary>The managed peer of a handle: the existing one, or a new wrapper of the bound type (its Invoker for an interface).</summary>
		public static object GetObject (Type type, IntPtr handle)
		{
			if (handle == IntPtr.Zero)
				return null;
			var peer = Handles.Peer (handle);
			if (type.IsInstanceOfType (peer))
				return peer;
			var target = Handles.Get (handle);
			if (type.IsInstanceOfType (target))
				return target;
			var wrapper = WrapperType (type, target as JavaInstance)
				?? throw new InvalidCastException ($"JNI stand-in: cannot wrap {ClassOf (handle)} as {type.FullName}");
			return Activator.CreateInstance (wrapper, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null,
				new object [] { handle, JniHandleOwnership.DoNotTransfer }, null);
		}

		static Type WrapperType (Type type, JavaInstance instance)
		{
			if (instance != null) {
				foreach (var c in instance.Class.Chain ()) {
					var bound = AppDomain.CurrentDomain.GetAssemblies ().SelectMany (SafeTypes)
						.FirstOrDefault (t => !t.IsAbstract && !t.IsInterface && type.IsAssignableFrom (t)
							&& t.GetCustomAttribute<RegisterAttribute> (false)?.Name == c.Name);
					if (bound != null)
						return bound;
				}
			}
			if (!type.IsAbstract && !type.IsInterface)
				return type;
			var connector = type.GetCustomAttribute<RegisterAttribute> (false)?.Connector;
			if (!string.IsNullOrEmpty (connector))
				return type.Assembly.GetType (connector.Split (',') [0].Replace ('/', '+'));
			var name = type.Name + "Invoker";
			return type.Assembly.GetType ((type.DeclaringType != null ? type.DeclaringType.FullName + "+" : type.Namespace + ".") + name)
				?? type.Assembly.GetType (type.Namespace + "." + name);
		}

		static IEnumerable<Type> SafeTypes (Assembly a)
		{
			try {
				return a.GetTypes ();
			} catch (ReflectionTypeLoadException e) {
				return e.Types.Where (t => t != null);
			}
		}
	}
}
