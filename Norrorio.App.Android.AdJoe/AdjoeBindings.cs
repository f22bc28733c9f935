/*
 * Lets .NET code on Android use a Java SDK's listener interfaces and one of its broadcast
 * receivers, in both directions. For each listener interface, an Invoker wraps a Java object that
 * implements it, so C# calls become JNI calls on that object. An Implementor is a C# object that
 * Java can hold as a listener; it turns each Java callback into a C# event raised with a sender
 * fixed at construction. The static n_ methods are the native entry points Java reaches; each one
 * looks up the managed peer for the incoming handle and forwards the call to it. Invokers cache a
 * global class reference and method IDs per instance and release the class reference in Dispose.
 */
using System;
using Android.Runtime;

namespace IO.Adjoe.Sdk
{
    /// <summary>
    /// DoNotGenerateAcw keeps the build from emitting a Java class for this type, because it stands
    /// for the existing Java interface named here rather than for a new Java type.
    /// </summary>
    [global::Android.Runtime.Register("io/adjoe/sdk/AdjoePayoutListener", DoNotGenerateAcw = true)]
    internal class IAdjoePayoutListenerInvoker : global::Java.Lang.Object, global::IO.Adjoe.Sdk.IAdjoePayoutListener
    {
        /// <summary>
        /// Member lookup is keyed to the interface's JNI name, so java_class_ref below resolves to
        /// the interface class and not to the wrapped object's concrete class.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("io/adjoe/sdk/AdjoePayoutListener", typeof(IAdjoePayoutListenerInvoker));

        /// <summary>
        /// Global reference to the concrete runtime class of the wrapped Java object, taken in the
        /// constructor. The method-ID lookups and ThresholdClass both use it. Dispose deletes it
        /// and sets it back to zero.
        /// </summary>
        IntPtr class_ref;
        /// <summary>
        /// Static, so one delegate per callback serves every instance; each one is created the
        /// first time its Get...Handler method is called and then reused.
        /// </summary>
        static global::System.Delegate? cb_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_;
        static global::System.Delegate? cb_onPayoutExecuted_I;
        /// <summary>
        /// Used only by Validate, to test a handle against the interface type before this wrapper
        /// accepts it.
        /// </summary>
        static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            // Points base-class member resolution at the object's concrete class rather than at
            // the interface, matching the class used for GetMethodID.
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Returns the managed peer already registered for the handle, or a new wrapper for it. The
        /// transfer value decides whether the caller's JNI reference is taken over or left alone.
        /// </summary>
        public static global::IO.Adjoe.Sdk.IAdjoePayoutListener? GetObject(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoePayoutListener>(handle, transfer);
        }

        /// <summary>
        /// Runs inside the base(...) argument list, so a handle whose Java class does not implement
        /// the interface throws InvalidCastException before the base constructor takes the handle.
        /// The message names the object's actual class.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!global::Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException($"Unable to convert instance of type '{(global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle))}' to type 'io.adjoe.sdk.AdjoePayoutListener'.");
            return handle;
        }

        /// <summary>
        /// Zeroing class_ref after deleting it means a second Dispose call skips DeleteGlobalRef
        /// instead of deleting the same global reference twice.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// GetObjectClass returns a local reference that is valid only until the current native
        /// frame returns. It is promoted to a global reference for the object's lifetime, and the
        /// local one is deleted at once so it does not take up a local-reference slot.
        /// </summary>
        public IAdjoePayoutListenerInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass(this.Handle);
            this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            global::Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// CreateDelegate wraps the static callback in a delegate with the JNI native signature
        /// (env, this, object argument, void return), suitable for registration as the Java
        /// method's native implementation.
        /// </summary>
        static Delegate GetOnPayoutError_Lio_adjoe_sdk_AdjoePayoutError_Handler()
        {
            if (cb_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_ == null)
                cb_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_OnPayoutError_Lio_adjoe_sdk_AdjoePayoutError_);
            return cb_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_;
        }

        /// <summary>
        /// Java passes its receiver and argument as raw handles that it still owns, hence
        /// DoNotTransfer. A null Java argument arrives as a null p0; the ! operator only quiets
        /// nullability analysis and does not stop that null from reaching OnPayoutError.
        /// </summary>
        static void n_OnPayoutError_Lio_adjoe_sdk_AdjoePayoutError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::IO.Adjoe.Sdk.IAdjoePayoutListener __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoePayoutListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::IO.Adjoe.Sdk.AdjoePayoutError? p0 = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.AdjoePayoutError> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnPayoutError (p0!);
        }

        static Delegate GetOnPayoutExecuted_IHandler()
        {
            if (cb_onPayoutExecuted_I == null)
                cb_onPayoutExecuted_I = JNINativeWrapper.CreateDelegate((_JniMarshal_PPI_V) n_OnPayoutExecuted_I);
            return cb_onPayoutExecuted_I;
        }

        static void n_OnPayoutExecuted_I(IntPtr jnienv, IntPtr native__this, int p0)
        {
            global::IO.Adjoe.Sdk.IAdjoePayoutListener __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoePayoutListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            __this.OnPayoutExecuted (p0);
        }

        /// <summary>
        /// Zero means the method ID has not been looked up yet. It is stored per instance because
        /// it is resolved against this instance's class_ref.
        /// </summary>
        IntPtr id_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_;
        /// <summary>
        /// Builds a one-slot argument array on the stack and calls the Java method by cached ID.
        /// The descriptor "(Lio/adjoe/sdk/AdjoePayoutError;)V" means one object parameter of that
        /// class and a void return.
        /// </summary>
        public unsafe void OnPayoutError (global::IO.Adjoe.Sdk.AdjoePayoutError? p0)
        {
            if (id_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_ == IntPtr.Zero)
                id_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_ = JNIEnv.GetMethodID (class_ref, "onPayoutError", "(Lio/adjoe/sdk/AdjoePayoutError;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod  (Handle, id_onPayoutError_Lio_adjoe_sdk_AdjoePayoutError_, __args);
        }

        IntPtr id_onPayoutExecuted_I;
        public unsafe void OnPayoutExecuted (int p0)
        {
            if (id_onPayoutExecuted_I == IntPtr.Zero)
                id_onPayoutExecuted_I = JNIEnv.GetMethodID (class_ref, "onPayoutExecuted", "(I)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod  (Handle, id_onPayoutExecuted_I, __args);
        }
    }

    /// <summary>
    /// Carries the error object from an onPayoutError callback to C# handlers. Because the
    /// Implementor passes p0 with the null check suppressed, P0 can be null at run time.
    /// </summary>
    public class PayoutErrorEventArgs : global::System.EventArgs
    {
        public PayoutErrorEventArgs(global::IO.Adjoe.Sdk.AdjoePayoutError p0)
        {
            this.p0 = p0;
        }

        global::IO.Adjoe.Sdk.AdjoePayoutError p0;
        public global::IO.Adjoe.Sdk.AdjoePayoutError P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Carries the int from onPayoutExecuted; the value is copied in and never changed.
    /// </summary>
    public class PayoutExecutedEventArgs : global::System.EventArgs
    {
        public PayoutExecutedEventArgs(int p0)
        {
            this.p0 = p0;
        }

        int p0;
        public int P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Without DoNotGenerateAcw, the build emits a Java class under this mono/ name that implements
    /// the listener interface and forwards each call to this managed object, so the object can be
    /// handed to Java as a listener.
    /// </summary>
    [global::Android.Runtime.Register ("mono/io/adjoe/sdk/AdjoePayoutListenerImplementor")]
    internal sealed class IAdjoePayoutListenerImplementor : global::Java.Lang.Object, global::IO.Adjoe.Sdk.IAdjoePayoutListener
    {

        /// <summary>
        /// Passed as the sender to every handler this object raises; it is set once in the
        /// constructor.
        /// </summary>
        object sender;

        /// <summary>
        /// The Java object is allocated first and its no-argument constructor runs only after the
        /// returned local reference is bound to this peer, so the Java side can already find its
        /// managed counterpart. TransferLocalRef hands ownership of that local reference to this
        /// object.
        /// </summary>
        public IAdjoePayoutListenerImplementor (object sender) :
            base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/io/adjoe/sdk/AdjoePayoutListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            // Assigned after FinishCreateInstance, so any callback that arrived during Java
            // construction would see a null sender.
            this.sender = sender;
        }

#pragma warning disable 0169
        public void OnPayoutError (global::IO.Adjoe.Sdk.AdjoePayoutError? p0)
        {
            // The handler is copied to a local before the null test, so another thread removing
            // the last handler between the test and the call cannot cause a
            // NullReferenceException.
            EventHandler<PayoutErrorEventArgs>? __h = OnPayoutErrorHandler;
            if (__h != null)
                __h (sender, new PayoutErrorEventArgs (p0!));
        }
#pragma warning restore 0169

        /// <summary>
        /// This is a public delegate field, not an event, so callers combine and remove handlers
        /// with += and -= on the field directly, and any caller can also overwrite it.
        /// </summary>
        public EventHandler<PayoutErrorEventArgs>? OnPayoutErrorHandler;

#pragma warning disable 0169
        public void OnPayoutExecuted (int p0)
        {
            EventHandler<PayoutExecutedEventArgs>? __h = OnPayoutExecutedHandler;
            if (__h != null)
                __h (sender, new PayoutExecutedEventArgs (p0));
        }
#pragma warning restore 0169

        public EventHandler<PayoutExecutedEventArgs>? OnPayoutExecutedHandler;
        /// <summary>
        /// True only when neither handler field holds a delegate, for example once every subscriber
        /// has been removed from both.
        /// </summary>
        internal static bool __IsEmpty (IAdjoePayoutListenerImplementor value)
        {
            return value.OnPayoutErrorHandler == null && value.OnPayoutExecutedHandler == null;
        }
    }

    /// <summary>
    /// Wraps a Java object implementing the reward listener interface. It follows the same pattern
    /// as the payout invoker, with two object-argument callbacks instead of one object and one int.
    /// </summary>
    [global::Android.Runtime.Register("io/adjoe/sdk/AdjoeRewardListener", DoNotGenerateAcw = true)]
    internal class IAdjoeRewardListenerInvoker : global::Java.Lang.Object, global::IO.Adjoe.Sdk.IAdjoeRewardListener
    {
        /// <summary>
        /// Keyed to the reward listener interface's JNI name, which java_class_ref and Validate
        /// depend on.
        /// </summary>
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("io/adjoe/sdk/AdjoeRewardListener", typeof(IAdjoeRewardListenerInvoker));

        /// <summary>
        /// Global reference to the wrapped object's concrete class; it is valid from construction
        /// until Dispose sets it to zero.
        /// </summary>
        IntPtr class_ref;
        static global::System.Delegate? cb_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_;
        static global::System.Delegate? cb_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_;
        static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Gives callers a typed view of a raw handle, reusing an existing peer when one is already
        /// registered for it.
        /// </summary>
        public static global::IO.Adjoe.Sdk.IAdjoeRewardListener? GetObject(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoeRewardListener>(handle, transfer);
        }

        /// <summary>
        /// Rejects handles that are not instances of the reward listener interface before the base
        /// constructor stores them.
        /// </summary>
        static IntPtr Validate(IntPtr handle)
        {
            if (!global::Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException($"Unable to convert instance of type '{(global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle))}' to type 'io.adjoe.sdk.AdjoeRewardListener'.");
            return handle;
        }

        /// <summary>
        /// Releases the class reference at most once, then lets the base class release the object
        /// handle.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// The class reference is promoted to a global reference here because method IDs are looked
        /// up later, long after this native frame has returned.
        /// </summary>
        public IAdjoeRewardListenerInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass(this.Handle);
            this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            global::Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// Both reward callbacks share the (env, this, object) native shape, so each is wrapped as
        /// the same delegate type, built on first request and then cached statically.
        /// </summary>
        static Delegate GetOnUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_Handler()
        {
            if (cb_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_ == null)
                cb_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_OnUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_);
            return cb_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_;
        }

        /// <summary>
        /// Entry point for Java's onUserReceivesReward. Both the receiver and the response are
        /// borrowed handles, and a null Java response arrives as null.
        /// </summary>
        static void n_OnUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::IO.Adjoe.Sdk.IAdjoeRewardListener __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoeRewardListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::IO.Adjoe.Sdk.AdjoeRewardResponse? p0 = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.AdjoeRewardResponse>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnUserReceivesReward(p0!);
        }

        static Delegate GetOnUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_Handler()
        {
            if (cb_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_ == null)
                cb_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_OnUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_);
            return cb_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_;
        }

        /// <summary>
        /// Entry point for the error callback; it resolves the managed listener and passes the
        /// error object through unchanged.
        /// </summary>
        static void n_OnUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::IO.Adjoe.Sdk.IAdjoeRewardListener __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoeRewardListener> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::IO.Adjoe.Sdk.AdjoeRewardResponseError? p0 = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.AdjoeRewardResponseError>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnUserReceivesRewardError(p0!);
        }

        /// <summary>
        /// Looked up on the first call to OnUserReceivesReward and reused afterwards.
        /// </summary>
        IntPtr id_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_;

        /// <summary>
        /// Calls the Java method with the response's handle as its single object argument.
        /// </summary>
        public unsafe void OnUserReceivesReward(global::IO.Adjoe.Sdk.AdjoeRewardResponse? p0)
        {
            if (id_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_ == IntPtr.Zero)
                id_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_ = JNIEnv.GetMethodID (class_ref, "onUserReceivesReward", "(Lio/adjoe/sdk/AdjoeRewardResponse;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod  (Handle, id_onUserReceivesReward_Lio_adjoe_sdk_AdjoeRewardResponse_, __args);
        }

        IntPtr id_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_;

        /// <summary>
        /// Same call pattern, using the descriptor for an AdjoeRewardResponseError argument.
        /// </summary>
        public unsafe void OnUserReceivesRewardError(global::IO.Adjoe.Sdk.AdjoeRewardResponseError? p0)
        {
            if (id_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_ == IntPtr.Zero)
                id_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_ = JNIEnv.GetMethodID (class_ref, "onUserReceivesRewardError", "(Lio/adjoe/sdk/AdjoeRewardResponseError;)V");
            JValue* __args = stackalloc JValue [1];
            __args [0] = new JValue (p0);
            JNIEnv.CallVoidMethod  (Handle, id_onUserReceivesRewardError_Lio_adjoe_sdk_AdjoeRewardResponseError_, __args);
        }
    }

    /// <summary>
    /// Holds the reward response given to C# handlers; it can be null because the Implementor does
    /// not check it.
    /// </summary>
    public class UserReceivesRewardEventArgs : global::System.EventArgs
    {
        public UserReceivesRewardEventArgs(global::IO.Adjoe.Sdk.AdjoeRewardResponse p0)
        {
            this.p0 = p0;
        }

        global::IO.Adjoe.Sdk.AdjoeRewardResponse p0;
        public global::IO.Adjoe.Sdk.AdjoeRewardResponse P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Holds the reward error object given to C# handlers.
    /// </summary>
    public class UserReceivesRewardErrorEventArgs : global::System.EventArgs
    {
        public UserReceivesRewardErrorEventArgs(global::IO.Adjoe.Sdk.AdjoeRewardResponseError p0)
        {
            this.p0 = p0;
        }

        global::IO.Adjoe.Sdk.AdjoeRewardResponseError p0;
        public global::IO.Adjoe.Sdk.AdjoeRewardResponseError P0 {
            get { return p0; }
        }
    }

    /// <summary>
    /// Java-callable listener whose emitted class forwards reward callbacks into the two C# handler
    /// fields below.
    /// </summary>
    [global::Android.Runtime.Register ("mono/io/adjoe/sdk/AdjoeRewardListenerImplementor")]
    internal sealed class IAdjoeRewardListenerImplementor : global::Java.Lang.Object, global::IO.Adjoe.Sdk.IAdjoeRewardListener
    {
        object sender;

        /// <summary>
        /// Same two-step creation as the payout implementor: allocate, bind the handle, then run
        /// the Java constructor.
        /// </summary>
        public IAdjoeRewardListenerImplementor (object sender) :
            base (
                global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/io/adjoe/sdk/AdjoeRewardListenerImplementor", "()V"),
                JniHandleOwnership.TransferLocalRef)
        {
            global::Android.Runtime.JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
            this.sender = sender;
        }

#pragma warning disable 0169
        /// <summary>
        /// Reads the handler once into a local, then raises it with the stored sender. With no
        /// handler attached, the callback is dropped.
        /// </summary>
        public void OnUserReceivesReward(global::IO.Adjoe.Sdk.AdjoeRewardResponse? p0)
        {
            EventHandler<UserReceivesRewardEventArgs>? __h = OnUserReceivesRewardHandler;
            if (__h != null)
                __h(sender, new UserReceivesRewardEventArgs(p0!));
        }
#pragma warning restore 0169

        public EventHandler<UserReceivesRewardEventArgs>? OnUserReceivesRewardHandler;

#pragma warning disable 0169
        /// <summary>
        /// Error counterpart of the method above; it creates a new event-args object on each call.
        /// </summary>
        public void OnUserReceivesRewardError(global::IO.Adjoe.Sdk.AdjoeRewardResponseError? p0)
        {
            EventHandler<UserReceivesRewardErrorEventArgs>? __h = OnUserReceivesRewardErrorHandler;
            if (__h != null)
                __h(sender, new UserReceivesRewardErrorEventArgs(p0!));
        }
#pragma warning restore 0169

        public EventHandler<UserReceivesRewardErrorEventArgs>? OnUserReceivesRewardErrorHandler;
        /// <summary>
        /// True only when both reward handler fields are null.
        /// </summary>
        internal static bool __IsEmpty (IAdjoeRewardListenerImplementor value)
        {
            return value.OnUserReceivesRewardHandler == null && value.OnUserReceivesRewardErrorHandler == null;
        }
    }

    /// <summary>
    /// Wraps a Java object implementing the usage-manager callback interface. One of its two
    /// callbacks takes no arguments and the other takes an exception object.
    /// </summary>
    [global::Android.Runtime.Register("io/adjoe/sdk/AdjoeUsageManagerCallback", DoNotGenerateAcw = true)]
    internal class IAdjoeUsageManagerCallbackInvoker : global::Java.Lang.Object, global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback
    {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("io/adjoe/sdk/AdjoeUsageManagerCallback", typeof(IAdjoeUsageManagerCallbackInvoker));

        /// <summary>
        /// Global reference to the wrapped object's concrete class, used for method-ID lookup and
        /// deleted in Dispose.
        /// </summary>
        IntPtr class_ref;
        static global::System.Delegate? cb_onUsagePermissionAccepted;
        static global::System.Delegate? cb_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_;
        static IntPtr java_class_ref => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        [global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        public static global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback? GetObject(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback>(handle, transfer);
        }

        static IntPtr Validate(IntPtr handle)
        {
            if (!global::Android.Runtime.JNIEnv.IsInstanceOf(handle, java_class_ref))
                throw new global::System.InvalidCastException($"Unable to convert instance of type '{(global::Android.Runtime.JNIEnv.GetClassNameFromInstance (handle))}' to type 'io.adjoe.sdk.AdjoeUsageManagerCallback'.");
            return handle;
        }

        protected override void Dispose(bool disposing)
        {
            if (this.class_ref != IntPtr.Zero)
                global::Android.Runtime.JNIEnv.DeleteGlobalRef (this.class_ref);
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

        /// <summary>
        /// Validates the handle, then keeps a global reference to its class, deleting the temporary
        /// local reference.
        /// </summary>
        public IAdjoeUsageManagerCallbackInvoker(IntPtr handle, global::Android.Runtime.JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
            IntPtr local_ref = global::Android.Runtime.JNIEnv.GetObjectClass(this.Handle);
            this.class_ref = global::Android.Runtime.JNIEnv.NewGlobalRef(local_ref);
            global::Android.Runtime.JNIEnv.DeleteLocalRef(local_ref);
        }

        /// <summary>
        /// The accepted callback has no parameters, so its delegate uses the two-argument native
        /// shape (env, this) with a void return.
        /// </summary>
        static Delegate GetOnUsagePermissionAcceptedHandler()
        {
            if (cb_onUsagePermissionAccepted == null)
                cb_onUsagePermissionAccepted = JNINativeWrapper.CreateDelegate((_JniMarshal_PP_V) n_OnUsagePermissionAccepted);
            return cb_onUsagePermissionAccepted;
        }

        /// <summary>
        /// If no managed peer is found for native__this, the ! does not prevent a
        /// NullReferenceException on the call.
        /// </summary>
        static void n_OnUsagePermissionAccepted(IntPtr jnienv, IntPtr native__this)
        {
            global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback? __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this!.OnUsagePermissionAccepted();
        }

        IntPtr id_onUsagePermissionAccepted;
        /// <summary>
        /// With no arguments, no argument array is built and the method needs no unsafe context;
        /// "()V" means no parameters and a void return.
        /// </summary>
        public void OnUsagePermissionAccepted()
        {
            if (id_onUsagePermissionAccepted == IntPtr.Zero)
                id_onUsagePermissionAccepted = JNIEnv.GetMethodID(class_ref, "onUsagePermissionAccepted", "()V");
            JNIEnv.CallVoidMethod(Handle, id_onUsagePermissionAccepted);
        }

        static Delegate GetOnUsagePermissionError_Lio_adjoe_sdk_AdjoeException_Handler()
        {
            if (cb_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_ == null)
                cb_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_ = JNINativeWrapper.CreateDelegate((_JniMarshal_PPL_V) n_OnUsagePermissionError_Lio_adjoe_sdk_AdjoeException_);
            return cb_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_;
        }

        /// <summary>
        /// Converts the Java exception handle into its managed wrapper without taking ownership and
        /// forwards it to the listener.
        /// </summary>
        static void n_OnUsagePermissionError_Lio_adjoe_sdk_AdjoeException_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback? __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.IAdjoeUsageManagerCallback>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::IO.Adjoe.Sdk.AdjoeException? p0 = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.AdjoeException>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this!.OnUsagePermissionError(p0!);
        }

        IntPtr id_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_;
        /// <summary>
        /// The parameter is declared non-nullable, unlike the other invokers' object arguments, but
        /// the value is still passed to Java as its handle in a single JValue.
        /// </summary>
        public unsafe void OnUsagePermissionError(global::IO.Adjoe.Sdk.AdjoeException p0)
        {
            if (id_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_ == IntPtr.Zero)
                id_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_ = JNIEnv.GetMethodID(class_ref, "onUsagePermissionError", "(Lio/adjoe/sdk/AdjoeException;)V");
            JValue* __args = stackalloc JValue[1];
            __args[0] = new JValue(p0);
            JNIEnv.CallVoidMethod(Handle, id_onUsagePermissionError_Lio_adjoe_sdk_AdjoeException_, __args);
        }
    }

    /// <summary>
    /// Binds an existing Java BroadcastReceiver subclass, so it can be created from C#, subclassed,
    /// and have its onReceive called or overridden.
    /// </summary>
    [global::Android.Runtime.Register("io/adjoe/sdk/NotificationBroadcastReceiver", DoNotGenerateAcw = true)]
    public class NotificationBroadcastReceiver : global::Android.Content.BroadcastReceiver
    {
        static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers("io/adjoe/sdk/NotificationBroadcastReceiver", typeof(NotificationBroadcastReceiver));

        static global::System.Delegate? cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
        /// <summary>
        /// Unlike the invokers' per-instance references, this is the static class handle resolved
        /// through _members for the bound Java class.
        /// </summary>
        internal static IntPtr class_ref => _members.JniPeerType.PeerReference.Handle;

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public override global::Java.Interop.JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
        [global::System.ComponentModel.EditorBrowsable(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        protected override global::System.Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used to wrap a Java instance that already exists, adopting its handle according to
        /// transfer.
        /// </summary>
        protected NotificationBroadcastReceiver(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }

        [global::Android.Runtime.Register(".ctor", "()V", "")]
        public unsafe NotificationBroadcastReceiver() : base(IntPtr.Zero, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
        {
            if (Handle != IntPtr.Zero)
                return;

            // Passing GetType() lets a managed subclass be created as its own Java class instead
            // of this base class. The handle is bound before FinishCreateInstance runs the Java
            // constructor.
            global::Java.Interop.JniObjectReference peerReference = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
            SetHandle(peerReference.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
            _members.InstanceMethods.FinishCreateInstance("()V", this, null);
        }
        static Delegate GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler()
        {
            if (cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ == null)
                cb_onReceive_Landroid_content_Context_Landroid_content_Intent_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate((_JniMarshal_PPLL_V)n_OnReceive_Landroid_content_Context_Landroid_content_Intent_);
            return cb_onReceive_Landroid_content_Context_Landroid_content_Intent_;
        }

        /// <summary>
        /// Native entry for Java's onReceive, reached when the Java object has a managed peer. The
        /// Context and Intent may be null and are wrapped without taking ownership.
        /// </summary>
        static void n_OnReceive_Landroid_content_Context_Landroid_content_Intent_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            global::IO.Adjoe.Sdk.NotificationBroadcastReceiver __this = global::Java.Lang.Object.GetObject<global::IO.Adjoe.Sdk.NotificationBroadcastReceiver>(jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer)!;
            global::Android.Content.Context? p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context>(native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            global::Android.Content.Intent? p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent>(native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
            __this.OnReceive(p0, p1);
        }

        /// <summary>
        /// Links Java's onReceive to the handler getter by name, so a managed override receives
        /// calls that Java makes.
        /// </summary>
        [global::Android.Runtime.Register("onReceive", "(Landroid/content/Context;Landroid/content/Intent;)V", "GetOnReceive_Landroid_content_Context_Landroid_content_Intent_Handler")]
        public override unsafe void OnReceive(global::Android.Content.Context? p0, global::Android.Content.Intent? p1)
        {
            // The name-plus-signature key that JniPeerMembers uses to find and cache the Java
            // method ID.
            const string __id = "onReceive.(Landroid/content/Context;Landroid/content/Intent;)V";
            try
            {
                global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue[2];
                // A null Context or Intent becomes IntPtr.Zero, which Java sees as null.
                __args[0] = new global::Java.Interop.JniArgumentValue((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p0).Handle);
                __args[1] = new global::Java.Interop.JniArgumentValue((p1 == null) ? IntPtr.Zero : ((global::Java.Lang.Object)p1).Handle);
                // Whether the call is virtual or non-virtual depends on whether this object's
                // runtime type is the bound type. That way, base.OnReceive from a managed subclass
                // reaches the Java implementation instead of looping back through n_OnReceive into
                // the override.
                _members.InstanceMethods.InvokeVirtualVoidMethod(__id, this, __args);
            }
            finally
            {
                // Keeps the managed wrappers reachable until the JNI call has returned, so
                // finalization cannot release their handles while Java is still using them.
                global::System.GC.KeepAlive(p0);
                global::System.GC.KeepAlive(p1);
            }
        }
    }
}
