// Stand-in for Java.Interop.JniPeerMembers / Android.Runtime.XAPeerMembers: calls by "name.signature" go to the stand-in Java classes.
using System;
using Android.Runtime;
using StandIn;

namespace Java.Interop
{
	public class JniPeerMembers
	{
		JniType type;

		public JniPeerMembers (string jniPeerTypeName, Type managedPeerType)
		{
			JniPeerTypeName = jniPeerTypeName;
			ManagedPeerType = managedPeerType;
			StaticMethods = new JniStaticMethods (this);
			InstanceMethods = new JniInstanceMethods (this);
			StaticFields = new JniStaticFields (this);
		}

		public string JniPeerTypeName { get; }
		public Type ManagedPeerType { get; }
		public JniType JniPeerType => type ??= new JniType (JniPeerTypeName);
		public JniStaticMethods StaticMethods { get; }
		public JniInstanceMethods InstanceMethods { get; }
		public JniStaticFields StaticFields { get; }

		static (string name, string sig) Split (string encodedMember)
		{
			int dot = encodedMember.IndexOf ('.');
			return (encodedMember.Substring (0, dot), encodedMember.Substring (dot + 1));
		}

		public sealed class JniStaticMethods
		{
			readonly JniPeerMembers m;
			internal JniStaticMethods (JniPeerMembers m) => this.m = m;

			unsafe object Call (string encodedMember, JniArgumentValue* args)
			{
				var (name, sig) = Split (encodedMember);
				return JavaClasses.CallStatic (m.JniPeerTypeName, name, sig, JavaClasses.ReadArgs (sig, args));
			}

			public unsafe bool InvokeBooleanMethod (string encodedMember, JniArgumentValue* parameters) => (bool) Call (encodedMember, parameters);
			public unsafe int InvokeInt32Method (string encodedMember, JniArgumentValue* parameters) => (int) Call (encodedMember, parameters);
			public unsafe void InvokeVoidMethod (string encodedMember, JniArgumentValue* parameters) => Call (encodedMember, parameters);
			public unsafe JniObjectReference InvokeObjectMethod (string encodedMember, JniArgumentValue* parameters)
				=> new JniObjectReference (JavaClasses.ToHandle (Call (encodedMember, parameters)));
		}

		public sealed class JniInstanceMethods
		{
			readonly JniPeerMembers m;
			internal JniInstanceMethods (JniPeerMembers m) => this.m = m;

			unsafe object Call (string encodedMember, IJavaPeerable self, JniArgumentValue* args)
			{
				var (name, sig) = Split (encodedMember);
				return JavaClasses.CallInstance (self.PeerReference.Handle, m.JniPeerTypeName, name, sig, JavaClasses.ReadArgs (sig, args));
			}

			/// <summary>
			/// declaringType is ignored in this stub, so the object is always built by NewObject
			/// with its Java constructor run here. Java.Interop can instead allocate the object
			/// without running a constructor for a managed subclass, and then run the constructor
			/// in FinishCreateInstance.
			/// </summary>
			public unsafe JniObjectReference StartCreateInstance (string constructorSignature, Type declaringType, JniArgumentValue* parameters)
				=> new JniObjectReference (JavaClasses.NewObject (m.JniPeerTypeName, constructorSignature, JavaClasses.ReadArgs (constructorSignature, parameters)));

			/// <summary>The Java constructor already ran in StartCreateInstance.</summary>
			public unsafe void FinishCreateInstance (string constructorSignature, IJavaPeerable self, JniArgumentValue* parameters)
			{
			}

			public unsafe JniObjectReference InvokeAbstractObjectMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters)
				=> new JniObjectReference (JavaClasses.ToHandle (Call (encodedMember, self, parameters)));
			public unsafe void InvokeAbstractVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call (encodedMember, self, parameters);
			public unsafe void InvokeVirtualVoidMethod (string encodedMember, IJavaPeerable self, JniArgumentValue* parameters) => Call (encodedMember, self, parameters);
		}

		public sealed class JniStaticFields
		{
			readonly JniPeerMembers m;
			internal JniStaticFields (JniPeerMembers m) => this.m = m;

			public JniObjectReference GetObjectValue (string encodedMember)
			{
				var (name, sig) = Split (encodedMember);
				return new JniObjectReference (JavaClasses.ToHandle (JavaClasses.GetStaticField (m.JniPeerTypeName, name, sig)));
			}
		}
	}

	/// <summary>Shares one implementor object between the events of a bound listener (what the binding generator's events use).</summary>
	public static class EventHelper
	{
		public static void AddEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor> creator,
			Action<TInterface> setListener, Action<TImplementor> add)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor?.Target is not TImplementor impl) {
				impl = creator ();
				implementor = new WeakReference (impl, true);
				setListener (impl);
			}
			add (impl);
		}

		public static void RemoveEventHandler<TInterface, TImplementor> (ref WeakReference implementor, Func<TImplementor, bool> empty,
			Action<TInterface> unsetListener, Action<TImplementor> remove)
			where TImplementor : Java.Lang.Object, TInterface
		{
			if (implementor?.Target is not TImplementor impl)
				return;
			remove (impl);
			if (empty (impl)) {
				unsetListener (impl);
				impl.Dispose ();
				implementor = null;
			}
		}
	}
}

namespace Android.Runtime
{
	public class XAPeerMembers : Java.Interop.JniPeerMembers
	{
		public XAPeerMembers (string jniPeerTypeName, Type managedPeerType) : base (jniPeerTypeName, managedPeerType)
		{
		}
	}
}
