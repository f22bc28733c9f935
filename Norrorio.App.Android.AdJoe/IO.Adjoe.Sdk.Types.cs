/*
 * Binds types of the adjoe Java SDK to C# for Xamarin.Android. The Register attributes map each C#
 * type and method to its Java name and JNI signature. Where the third argument is filled, it names
 * the invoker type and handler getter through which Java calls reach the interface method.
 * Offerwall callbacks go through one Java peer that turns them into C# event handler calls with a
 * fixed sender. The enum and profile types call into Java through a shared JniPeerMembers per
 * class, and the remaining classes only wrap Java references the runtime passes in.
 */
using System;
using Android.Runtime;
using Java.Interop;

/// <summary>
/// Marshal delegates of the Java callbacks: P is a pointer (the JNI environment, the object), L an
/// object reference, I an int, and the part after the underscore the return type (V for void).
/// </summary>
internal delegate void _JniMarshal_PP_V(IntPtr jnienv, IntPtr klass);
/// <summary>
/// Fits a Java callback that takes one int, such as onPayoutExecuted with signature (I)V.
/// </summary>
internal delegate void _JniMarshal_PPI_V(IntPtr jnienv, IntPtr klass, int p0);
/// <summary>
/// Fits a callback with one object argument, such as onPayoutError or onUserReceivesReward, whose
/// argument arrives as a raw JNI reference.
/// </summary>
internal delegate void _JniMarshal_PPL_V(IntPtr jnienv, IntPtr klass, IntPtr p0);
/// <summary>
/// Two object references after the environment and the object; none of the listener methods below
/// has this shape.
/// </summary>
internal delegate void _JniMarshal_PPLL_V(IntPtr jnienv, IntPtr klass, IntPtr p0, IntPtr p1);

namespace IO.Adjoe.Sdk
{
    /// <summary>
    /// The signatures are JNI descriptors: (Ljava/lang/Exception;)V takes a java.lang.Exception and
    /// returns void, and ()V takes nothing.
    /// </summary>
    [Register("io/adjoe/sdk/AdjoeInitialisationListener", "", "")]
    public interface IAdjoeInitialisationListener : IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("onInitialisationError", "(Ljava/lang/Exception;)V", "")]
        void OnInitialisationError(Java.Lang.Exception p0);

        [Register("onInitialisationFinished", "()V", "")]
        void OnInitialisationFinished();
    }

    [Register("io/adjoe/sdk/AdjoePayoutListener", "", "IO.Adjoe.Sdk.IAdjoePayoutListenerInvoker")]
    public interface IAdjoePayoutListener : IJavaObject, IDisposable, IJavaPeerable
    {
        /// <summary>
        /// The part before the comma is the invoker type and handler getter; after it comes the
        /// assembly that holds them.
        /// </summary>
        [Register("onPayoutError", "(Lio/adjoe/sdk/AdjoePayoutError;)V", "GetOnPayoutError_Lio_adjoe_sdk_AdjoePayoutError_Handler:IO.Adjoe.Sdk.IAdjoePayoutListenerInvoker, Norrorio.App.Android.AdJoe")]
        void OnPayoutError(AdjoePayoutError p0);

        [Register("onPayoutExecuted", "(I)V", "GetOnPayoutExecuted_IHandler:IO.Adjoe.Sdk.IAdjoePayoutListenerInvoker, Norrorio.App.Android.AdJoe")]
        void OnPayoutExecuted(int p0);
    }

    [Register("io/adjoe/sdk/AdjoeRewardListener", "", "IO.Adjoe.Sdk.IAdjoeRewardListenerInvoker")]
    public interface IAdjoeRewardListener : IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("onUserReceivesReward", "(Lio/adjoe/sdk/AdjoeRewardResponse;)V", "GetOnUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_Handler:IO.Adjoe.Sdk.IAdjoeRewardListenerInvoker, Norrorio.App.Android.AdJoe")]
        void OnUserReceivesReward(AdjoeRewardResponse p0);

        [Register("onUserReceivesRewardError", "(Lio/adjoe/sdk/AdjoeRewardResponseError;)V", "GetOnUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_Handler:IO.Adjoe.Sdk.IAdjoeRewardListenerInvoker, Norrorio.App.Android.AdJoe")]
        void OnUserReceivesRewardError(AdjoeRewardResponseError p0);
    }

    [Register("io/adjoe/sdk/AdjoeUsageManagerCallback", "", "IO.Adjoe.Sdk.IAdjoeUsageManagerCallbackInvoker")]
    public interface IAdjoeUsageManagerCallback : IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("onUsagePermissionAccepted", "()V", "GetOnUsagePermissionAcceptedHandler:IO.Adjoe.Sdk.IAdjoeUsageManagerCallbackInvoker, Norrorio.App.Android.AdJoe")]
        void OnUsagePermissionAccepted();

        [Register("onUsagePermissionError", "(Lio/adjoe/sdk/AdjoeException;)V", "GetOnUsagePermissionError_Lio_adjoe_sdk_AdjoeException_Handler:IO.Adjoe.Sdk.IAdjoeUsageManagerCallbackInvoker, Norrorio.App.Android.AdJoe")]
        void OnUsagePermissionError(AdjoeException p0);
    }

    /// <summary>
    /// Only handed on to Java here; nothing in the app implements it, so its callbacks are not
    /// bound.
    /// </summary>
    [Register("io/adjoe/sdk/AdjoeCampaignListener", "", "")]
    public interface IAdjoeCampaignListener : IJavaObject, IDisposable, IJavaPeerable
    {
    }

    /// <summary>
    /// Its callbacks reach C# through IAdjoeOfferwallListenerImplementor, which raises events for
    /// them.
    /// </summary>
    [Register("io/adjoe/sdk/AdjoeOfferwallListener", "", "")]
    public interface IAdjoeOfferwallListener : IJavaObject, IDisposable, IJavaPeerable
    {
        [Register("onOfferwallClosed", "(Ljava/lang/String;)V", "")]
        void OnOfferwallClosed(string p0);

        [Register("onOfferwallOpened", "(Ljava/lang/String;)V", "")]
        void OnOfferwallOpened(string p0);
    }

    /// <summary>
    /// Holds the string Java passed to onOfferwallClosed; it is set once in the constructor and
    /// only read afterwards.
    /// </summary>
    public class OfferwallClosedEventArgs : EventArgs
    {
        public OfferwallClosedEventArgs(string p0)
        {
            this.p0 = p0;
        }

        string p0;
        public string P0 {
            get { return p0; }
        }
    }

    public class OfferwallOpenedEventArgs : EventArgs
    {
        public OfferwallOpenedEventArgs(string p0)
        {
            this.p0 = p0;
        }

        string p0;
        public string P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// The one Java listener behind the OfferwallClosed and OfferwallOpened events of Adjoe: each
    /// callback raises its event with the sender given at construction.
    /// </summary>
    [Register("mono/io/adjoe/sdk/AdjoeOfferwallListenerImplementor")]
    internal sealed class IAdjoeOfferwallListenerImplementor : Java.Lang.Object, IAdjoeOfferwallListener
    {
        /// <summary>
        /// Passed as the sender on every event this peer raises, so handlers see that object and
        /// not the peer itself.
        /// </summary>
        object sender;

        /// <summary>
        /// The Java object is made in two steps. StartCreateInstance allocates it for the
        /// registered Java class, and the base takes over that local reference.
        /// FinishCreateInstance then runs the no-argument Java constructor. It must run in the
        /// body, because Handle only holds the reference after the base constructor has run.
        /// </summary>
        public IAdjoeOfferwallListenerImplementor(object sender) :
            base(JNIEnv.StartCreateInstance("mono/io/adjoe/sdk/AdjoeOfferwallListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef)
        {
            JNIEnv.FinishCreateInstance(Handle, "()V");
            this.sender = sender;
        }

        public void OnOfferwallClosed(string p0)
        {
            // The delegate is copied into a local before the null check. A handler removed between
            // the check and the call then cannot lead to a call on null.
            EventHandler<OfferwallClosedEventArgs> __h = OnOfferwallClosedHandler;
            if (__h != null)
                __h(sender, new OfferwallClosedEventArgs(p0));
        }

        /// <summary>
        /// This is a plain public field, not an event. Handlers combined with += form a multicast
        /// delegate, and each one runs in order on a callback.
        /// </summary>
        public EventHandler<OfferwallClosedEventArgs> OnOfferwallClosedHandler;

        public void OnOfferwallOpened(string p0)
        {
            EventHandler<OfferwallOpenedEventArgs> __h = OnOfferwallOpenedHandler;
            if (__h != null)
                __h(sender, new OfferwallOpenedEventArgs(p0));
        }

        public EventHandler<OfferwallOpenedEventArgs> OnOfferwallOpenedHandler;

        /// <summary>
        /// True when both handler fields are null. A peer in that state raises nothing on either
        /// callback.
        /// </summary>
        internal static bool __IsEmpty(IAdjoeOfferwallListenerImplementor value)
        {
            return value.OnOfferwallClosedHandler == null && value.OnOfferwallOpenedHandler == null;
        }
    }

    /// <summary>
    /// Binding for a Java enum: Male, Female and Unknown are the Java constants, read from Java.
    /// </summary>
    [Register("io/adjoe/sdk/AdjoeGender", DoNotGenerateAcw = true)]
    public sealed class AdjoeGender : Java.Lang.Enum
    {
        /// <summary>
        /// Looks up members of the Java class for the static getters below; it is created once for
        /// the type.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/AdjoeGender", typeof(AdjoeGender));

        [Register("FEMALE")]
        public static AdjoeGender Female
        {
            get
            {
                // The field is named as "NAME.signature"; each get does a new JNI read, and
                // nothing is cached.
                var __v = _members.StaticFields.GetObjectValue("FEMALE.Lio/adjoe/sdk/AdjoeGender;");
                // TransferLocalRef hands the local reference from __v to the returned wrapper.
                return Java.Lang.Object.GetObject<AdjoeGender>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("MALE")]
        public static AdjoeGender Male
        {
            get
            {
                var __v = _members.StaticFields.GetObjectValue("MALE.Lio/adjoe/sdk/AdjoeGender;");
                return Java.Lang.Object.GetObject<AdjoeGender>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        [Register("UNKNOWN")]
        public static AdjoeGender Unknown
        {
            get
            {
                var __v = _members.StaticFields.GetObjectValue("UNKNOWN.Lio/adjoe/sdk/AdjoeGender;");
                return Java.Lang.Object.GetObject<AdjoeGender>(__v.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Wraps an existing Java reference; being internal, it lets no outside code make new enum
        /// values.
        /// </summary>
        internal AdjoeGender(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }
    }

    [Register("io/adjoe/sdk/AdjoeUserProfile", DoNotGenerateAcw = true)]
    public class AdjoeUserProfile : Java.Lang.Object
    {
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/AdjoeUserProfile", typeof(AdjoeUserProfile));

        [Register(".ctor", "(Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;)V", "")]
        public unsafe AdjoeUserProfile(AdjoeGender p0, Java.Util.Date p1) : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            const string __id = "(Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;)V";
            // Handle is already set when the Java object exists, and a second one must not be
            // created.
            if (Handle != IntPtr.Zero)
                return;
            try
            {
                // Two slots in the order of the signature; a null argument becomes IntPtr.Zero, a
                // null Java reference.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                // GetType() is passed so that the instance made fits the runtime type, including a
                // derived one.
                var __r = _members.InstanceMethods.StartCreateInstance(__id, GetType(), __args);
                // Takes over the new local reference before the Java constructor runs on it.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                // Runs the Java constructor with the same argument slots.
                _members.InstanceMethods.FinishCreateInstance(__id, this, __args);
            }
            finally
            {
                // Keeps the wrappers reachable until the call is done, since only their raw
                // handles sit in the argument slots.
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }
    }

    /// <summary>
    /// The SDK's value types below are only handed between Java and the listeners; the runtime
    /// wraps them through the constructor.
    /// </summary>
    [Register("io/adjoe/sdk/AdjoeParams", DoNotGenerateAcw = true)]
    public sealed class AdjoeParams : Java.Lang.Object
    {
        internal AdjoeParams(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("io/adjoe/sdk/AdjoeExtensions", DoNotGenerateAcw = true)]
    public sealed class AdjoeExtensions : Java.Lang.Object
    {
        internal AdjoeExtensions(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("io/adjoe/sdk/AdjoePayoutError", DoNotGenerateAcw = true)]
    public sealed class AdjoePayoutError : Java.Lang.Object
    {
        internal AdjoePayoutError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("io/adjoe/sdk/AdjoeRewardResponse", DoNotGenerateAcw = true)]
    public sealed class AdjoeRewardResponse : Java.Lang.Object
    {
        internal AdjoeRewardResponse(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("io/adjoe/sdk/AdjoeRewardResponseError", DoNotGenerateAcw = true)]
    public sealed class AdjoeRewardResponseError : Java.Lang.Object
    {
        internal AdjoeRewardResponseError(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }

    [Register("io/adjoe/sdk/AdjoeException", DoNotGenerateAcw = true)]
    public class AdjoeException : Java.Lang.Exception
    {
        /// <summary>
        /// The only constructor; being protected, it can be called only from this type or a derived
        /// type to wrap a Java reference.
        /// </summary>
        protected AdjoeException(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }
    }
}
