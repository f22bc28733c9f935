/*
 * Exposes a Java SDK class to C# through JNI. Constants mirror Java static fields, and each static
 * wrapper packs its arguments into a stack-allocated JniArgumentValue array, then calls the Java
 * static method named by a "name.(descriptor)" key through the shared _members table. Managed
 * strings become Java strings that are deleted in finally blocks, and the Adjoe static wrappers
 * keep each managed peer argument alive with GC.KeepAlive until Java returns. Nested types wrap a
 * Java enum (CampaignType), a chainable options object (Options) and two callback interfaces,
 * whose Invoker classes route calls both ways: Java to managed through lazily created static
 * delegates, and managed to Java through cached method IDs. The OfferwallClosed and
 * OfferwallOpened events share one listener implementor, reached through a weak reference and
 * installed with SetOfferwallListener.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using Android.Runtime;
using Java.Interop;

namespace IO.Adjoe.Sdk
{
    /// <summary>
    /// Binds this managed type to the Java class io/adjoe/sdk/Adjoe. DoNotGenerateAcw = true means
    /// no Android Callable Wrapper is produced for it, because it wraps an existing Java class
    /// instead of defining a new one. Only the internal handle constructor exists, so managed code
    /// reaches the Java class through the static members and cannot create instances directly.
    /// </summary>
    [Register("io/adjoe/sdk/Adjoe", DoNotGenerateAcw = true)]
    public sealed class Adjoe : Java.Lang.Object
    {
        /// <summary>
        /// Each constant mirrors the Java static field named in its Register attribute, but the
        /// number itself is a C# const. The compiler copies const values into every calling
        /// assembly at build time, so a consumer keeps the old value until it is rebuilt, and no
        /// value is ever read from Java at run time. A value changed on one side must be changed on
        /// the other by hand.
        /// </summary>
        [Register("ALL_COINS")]
        [Obsolete("deprecated")]
        public const int AllCoins = -1;

        /// <summary>
        /// The EVENT_ constants are declared in alphabetical order of their Java names, not in
        /// numeric order. Checked one by one, they cover every integer from 1 to 14 exactly once,
        /// and 6 and 11 are the ones marked Obsolete. A new constant added here should not reuse a
        /// number already taken.
        /// </summary>
        [Register("EVENT_AGB_ACCEPTED")]
        public const int EventAgbAccepted = 2;

        [Register("EVENT_AGB_DECLINED")]
        public const int EventAgbDeclined = 3;

        [Register("EVENT_AGB_SHOWN")]
        public const int EventAgbShown = 1;

        [Register("EVENT_APP_OPEN")]
        public const int EventAppOpen = 12;

        [Register("EVENT_CAMPAIGNS_SHOWN")]
        public const int EventCampaignsShown = 10;

        [Register("EVENT_CAMPAIGN_VIEW")]
        [Obsolete("deprecated")]
        public const int EventCampaignView = 11;

        [Register("EVENT_FIRST_IMPRESSION")]
        public const int EventFirstImpression = 13;

        [Register("EVENT_INSTALL_CLICKED")]
        [Obsolete("deprecated")]
        public const int EventInstallClicked = 6;

        [Register("EVENT_TEASER_SHOWN")]
        public const int EventTeaserShown = 14;

        [Register("EVENT_USAGE_PERMISSION_ACCEPTED")]
        public const int EventUsagePermissionAccepted = 4;

        [Register("EVENT_USAGE_PERMISSION_DENIED")]
        public const int EventUsagePermissionDenied = 5;

        [Register("EVENT_VIDEO_ENDED")]
        public const int EventVideoEnded = 9;

        [Register("EVENT_VIDEO_PAUSE")]
        public const int EventVideoPause = 8;

        [Register("EVENT_VIDEO_PLAY")]
        public const int EventVideoPlay = 7;

        /// <summary>
        /// These two values sit one apart and far above the 1 to 14 range of the EVENT_ constants,
        /// so a switch that tests both groups cannot hit a shared case label.
        /// </summary>
        [Register("USAGE_PERMISSION_RETURN_ERROR")]
        public const int UsagePermissionReturnError = 5347;

        [Register("USAGE_PERMISSION_RETURN_SUCCESS")]
        public const int UsagePermissionReturnSuccess = 5346;

        /// <summary>
        /// Holds the single listener implementor that the OfferwallClosed and OfferwallOpened
        /// events share. A WeakReference is used so that this field alone does not keep the
        /// implementor alive. Both event accessors pass it by ref, so EventHelper can read it and
        /// replace it when a new implementor has to be created.
        /// </summary>
        private WeakReference weak_implementor_SetOfferwallListener;

        /// <summary>
        /// The peer-member table for the Java class, keyed by its JNI name and tied to this managed
        /// type. Every static wrapper below resolves its target through this one instance by
        /// passing a "name.(descriptor)" key, so a typo in a key only shows up as a lookup failure
        /// at the moment of the call.
        /// </summary>
        private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/Adjoe", typeof(Adjoe));

        /// <summary>
        /// Raw JNI handle of the Java class object, read from the same peer table. It is internal
        /// so that other wrappers in this assembly can use the class reference without looking it
        /// up again.
        /// </summary>
        internal static IntPtr class_ref
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        /// <summary>
        /// Gives the Java.Lang.Object base class the same member table the static wrappers use, so
        /// base-class members resolve against io/adjoe/sdk/Adjoe and not against java/lang/Object.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        public override JniPeerMembers JniPeerMembers
        {
            get { return _members; }
        }

        /// <summary>
        /// Together with ThresholdType, reports the Java class and the managed type this wrapper
        /// stands for. The runtime compares them with an instance's actual types to tell calls on
        /// this exact type apart from calls on a managed subclass. The class is sealed, so the two
        /// always describe this type.
        /// </summary>
        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override IntPtr ThresholdClass
        {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        [DebuggerBrowsable(DebuggerBrowsableState.Never)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected override Type ThresholdType
        {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Used by the runtime when a Java reference to this class must be given a managed wrapper.
        /// The transfer value says whether the new wrapper takes over that reference and frees it,
        /// or only borrows it.
        /// </summary>
        internal Adjoe(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// The descriptor "()Z" means the Java method takes no parameters and returns a boolean.
        /// Passing null as the argument pointer is how the peer table calls a method with no
        /// parameters.
        /// </summary>
        public static unsafe bool IsAdjoeProcess
        {
            [Register("isAdjoeProcess", "()Z", "")]
            get { return _members.StaticMethods.InvokeBooleanMethod("isAdjoeProcess.()Z", null); }
        }

        /// <summary>
        /// Calls the Java static method again on every read. The result is not cached, so it
        /// reflects Java-side state at the moment of the call.
        /// </summary>
        public static unsafe bool IsInitialized
        {
            [Register("isInitialized", "()Z", "")]
            get { return _members.StaticMethods.InvokeBooleanMethod("isInitialized.()Z", null); }
        }

        /// <summary>
        /// "()I" is a no-argument method that returns a Java int, which maps directly onto the C#
        /// int without conversion.
        /// </summary>
        public static unsafe int Version
        {
            [Register("getVersion", "()I", "")]
            get { return _members.StaticMethods.InvokeInt32Method("getVersion.()I", null); }
        }

        /// <summary>
        /// Unlike the primitive getters, this one receives an object reference and must convert it
        /// into a managed string.
        /// </summary>
        public static unsafe string VersionName
        {
            [Register("getVersionName", "()Ljava/lang/String;", "")]
            get
            {
                // InvokeObjectMethod returns a JNI local reference to the Java String. Local
                // references count against a per-thread limit until they are deleted.
                var __rm = _members.StaticMethods.InvokeObjectMethod("getVersionName.()Ljava/lang/String;", null);
                // GetString copies the characters into a .NET string. TransferLocalRef makes it
                // delete the local reference afterwards, so repeated reads of this property do not
                // pile up local references.
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
        }

        /// <summary>
        /// Forwards to the Java static method "a" with the descriptor
        /// "(Landroid/content/Context;Z)V": a Context and a boolean, returning nothing. The wrapper
        /// only passes the arguments through.
        /// </summary>
        [Register("a", "(Landroid/content/Context;Z)V", "")]
        public static unsafe void A(Android.Content.Context p0, bool p1)
        {
            // The try/finally guarantees that the KeepAlive in the finally block runs even if the
            // Java call throws.
            try
            {
                // stackalloc puts the argument array on the current stack frame, so it needs no
                // heap allocation or pinning and is gone when the method returns. Its length, 2
                // here, must match the number of parameters in the descriptor, or Java reads past
                // the arguments that were written.
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                // A null Context is sent as IntPtr.Zero, which JNI treats as Java null. Any null
                // check then happens on the Java side, not here.
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                // The C# bool is stored as a JNI jboolean, matching the Z in the descriptor.
                __args[1] = new JniArgumentValue(p1);
                _members.StaticMethods.InvokeVoidMethod("a.(Landroid/content/Context;Z)V", __args);
            }
            finally
            {
                // Keeps the managed Context wrapper reachable until after the Java call returns.
                // Without it, the GC could collect the wrapper once its Handle has been read,
                // which can release the underlying Java reference while Java is still using it.
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Returns the Java boolean straight to the caller. The descriptor
        /// "(Landroid/content/Context;)Z" takes one Context and returns a boolean.
        /// </summary>
        [Register("canShowOfferwall", "(Landroid/content/Context;)Z", "")]
        public static unsafe bool CanShowOfferwall(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                // Returning from inside try still runs the finally block, so the Context is kept
                // alive until after the result has been read back from Java.
                return _members.StaticMethods.InvokeBooleanMethod("canShowOfferwall.(Landroid/content/Context;)Z", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Same one-Context, boolean-returning shape as CanShowOfferwall, but it targets a
        /// different Java method name. The method name is the only part of the key that differs.
        /// </summary>
        [Register("canShowPostInstallRewardOfferwall", "(Landroid/content/Context;)Z", "")]
        public static unsafe bool CanShowPostInstallRewardOfferwall(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeBooleanMethod("canShowPostInstallRewardOfferwall.(Landroid/content/Context;)Z", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Marked Obsolete on the managed side. The call path is unchanged: one Context in, one
        /// boolean out.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("canUseOfferwallFeatures", "(Landroid/content/Context;)Z", "")]
        public static unsafe bool CanUseOfferwallFeatures(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeBooleanMethod("canUseOfferwallFeatures.(Landroid/content/Context;)Z", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// The int amount argument is passed by value as a JNI jint. Value-type arguments like it
        /// need no KeepAlive, so only the Context and the listener are protected in the finally
        /// block.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("doPayout", "(Landroid/content/Context;ILio/adjoe/sdk/AdjoePayoutListener;)V", "")]
        public static unsafe void DoPayout(Android.Content.Context p0, int p1, IAdjoePayoutListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                // The listener interface is cast to Java.Lang.Object to reach its Handle. That
                // cast throws InvalidCastException if an implementation does not derive from
                // Java.Lang.Object, so callers must pass Java-backed listener objects.
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("doPayout.(Landroid/content/Context;ILio/adjoe/sdk/AdjoePayoutListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Takes the AdjoeParams object in place of an int. All three arguments are reference
        /// wrappers, so all three are kept alive in the finally block.
        /// </summary>
        [Register("doPayout", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoePayoutListener;)V", "")]
        public static unsafe void DoPayout(Android.Content.Context p0, AdjoeParams p1, IAdjoePayoutListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                // The descriptor lists Context, AdjoeParams and AdjoePayoutListener in that order.
                // It must match the order of the __args slots, because JNI matches arguments by
                // position only.
                _members.StaticMethods.InvokeVoidMethod("doPayout.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoePayoutListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// The two-argument form sends only the Context and the listener. Any default choices for
        /// the missing values are made by the Java method.
        /// </summary>
        [Register("doPayout", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoePayoutListener;)V", "")]
        public static unsafe void DoPayout(Android.Content.Context p0, IAdjoePayoutListener p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("doPayout.(Landroid/content/Context;Lio/adjoe/sdk/AdjoePayoutListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        [Obsolete("deprecated")]
        [Register("doPayout", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoePayoutListener;)V", "")]
        public static unsafe void DoPayout(Android.Content.Context p0, string p1, string p2, IAdjoePayoutListener p3)
        {
            // Both Java strings are created before the try block, so the finally block can delete
            // the same references that were put into the argument array.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                // Worked layout for this call: slot 0 is the Context handle, slots 1 and 2 are the
                // two new Java strings, and slot 3 is the listener handle. This is four slots,
                // matching the four parameters in the descriptor.
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("doPayout.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoePayoutListener;)V", __args);
            }
            finally
            {
                // The Java strings are local references this method created itself, so it must
                // delete them; the called Java method has already received them. Unlike peer
                // wrappers, they are not kept alive, because they are raw handles owned here.
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Takes an Activity rather than a plain Context, as the descriptor
        /// "(Landroid/app/Activity;...)" requires. The callback type is the nested Java interface
        /// Adjoe$FaceVerificationCallback, where '$' marks a nested class in JNI names.
        /// </summary>
        [Register("faceVerification", "(Landroid/app/Activity;Lio/adjoe/sdk/Adjoe$FaceVerificationCallback;)V", "")]
        public static unsafe void FaceVerification(Android.App.Activity p0, Adjoe.IFaceVerificationCallback p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                // A managed implementation of IFaceVerificationCallback reaches Java through its
                // Handle. Java then calls back into the managed object through the static
                // connector delegates that the interface's Register attributes name.
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("faceVerification.(Landroid/app/Activity;Lio/adjoe/sdk/Adjoe$FaceVerificationCallback;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Same two-argument pattern as FaceVerification, but it accepts any Context and takes the
        /// status callback interface instead.
        /// </summary>
        [Register("faceVerificationStatus", "(Landroid/content/Context;Lio/adjoe/sdk/Adjoe$FaceVerificationStatusCallback;)V", "")]
        public static unsafe void FaceVerificationStatus(Android.Content.Context p0, Adjoe.IFaceVerificationStatusCallback p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("faceVerificationStatus.(Landroid/content/Context;Lio/adjoe/sdk/Adjoe$FaceVerificationStatusCallback;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Returns an Android Intent built by the Java method. The wrapper only converts the
        /// returned reference into a managed object.
        /// </summary>
        [Register("getOfferwallIntent", "(Landroid/content/Context;)Landroid/content/Intent;", "")]
        public static unsafe Android.Content.Intent GetOfferwallIntent(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                // The result comes back as a JNI local reference to the Java Intent.
                var __rm = _members.StaticMethods.InvokeObjectMethod("getOfferwallIntent.(Landroid/content/Context;)Landroid/content/Intent;", __args);
                // GetObject wraps the reference in a managed Intent. TransferLocalRef gives the
                // wrapper ownership of that local reference, so this method must not delete it.
                return Java.Lang.Object.GetObject<Android.Content.Intent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Adds an AdjoeParams argument. Both arguments are reference wrappers and are kept alive
        /// together.
        /// </summary>
        [Register("getOfferwallIntent", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;)Landroid/content/Intent;", "")]
        public static unsafe Android.Content.Intent GetOfferwallIntent(Android.Content.Context p0, AdjoeParams p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod("getOfferwallIntent.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;)Landroid/content/Intent;", __args);
                return Java.Lang.Object.GetObject<Android.Content.Intent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        [Obsolete("deprecated")]
        [Register("getOfferwallIntent", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;", "")]
        public static unsafe Android.Content.Intent GetOfferwallIntent(Android.Content.Context p0, string p1, string p2)
        {
            // Two Java strings are created here and deleted in the finally block. Only the Context
            // is kept alive, because the strings are raw handles owned by this method, not managed
            // peers.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                // The descriptor places the two Strings after the Context, matching slots 1 and 2
                // of the argument array.
                var __rm = _members.StaticMethods.InvokeObjectMethod("getOfferwallIntent.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;)Landroid/content/Intent;", __args);
                return Java.Lang.Object.GetObject<Android.Content.Intent>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Returns a managed string copied from the Java String that the Java method returns. It
        /// uses the same GetString and TransferLocalRef conversion as VersionName.
        /// </summary>
        [Register("getUserId", "(Landroid/content/Context;)Ljava/lang/String;", "")]
        public static unsafe string GetUserId(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                var __rm = _members.StaticMethods.InvokeObjectMethod("getUserId.(Landroid/content/Context;)Ljava/lang/String;", __args);
                return JNIEnv.GetString(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Forwards the Context and returns the Java boolean unchanged. The wrapper keeps no state,
        /// so every call asks Java again.
        /// </summary>
        [Register("hasAcceptedTOS", "(Landroid/content/Context;)Z", "")]
        public static unsafe bool HasAcceptedTOS(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeBooleanMethod("hasAcceptedTOS.(Landroid/content/Context;)Z", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// One-Context boolean query in the same shape as HasAcceptedTOS, aimed at a different Java
        /// method.
        /// </summary>
        [Register("hasAcceptedUsagePermission", "(Landroid/content/Context;)Z", "")]
        public static unsafe bool HasAcceptedUsagePermission(Android.Content.Context p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                return _members.StaticMethods.InvokeBooleanMethod("hasAcceptedUsagePermission.(Landroid/content/Context;)Z", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Two-argument form: a Context and a string. The string is copied into a new Java String
        /// before the call and deleted after it.
        /// </summary>
        [Register("init", "(Landroid/content/Context;Ljava/lang/String;)V", "")]
        public static unsafe void Init(Android.Content.Context p0, string p1)
        {
            // NewString runs before the try block, so the local reference exists by the time the
            // finally block deletes it.
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                _members.StaticMethods.InvokeVoidMethod("init.(Landroid/content/Context;Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Adds an Options object, built with the nested Options type below, as the third argument.
        /// Options is a reference wrapper, so it is kept alive along with the Context.
        /// </summary>
        [Register("init", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;)V", "")]
        public static unsafe void Init(Android.Content.Context p0, string p1, Adjoe.Options p2)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                // The descriptor key must name the nested Java class exactly as
                // Lio/adjoe/sdk/Adjoe$Options; for the peer table to find this overload and not
                // another init.
                _members.StaticMethods.InvokeVoidMethod("init.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Four-argument form. Slot 0 is the Context, slot 1 the Java string, slot 2 the Options
        /// handle and slot 3 the listener handle, in the order the descriptor lists them.
        /// </summary>
        [Register("init", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void Init(Android.Content.Context p0, string p1, Adjoe.Options p2, IAdjoeInitialisationListener p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                // Deletes only the one Java string this method created. The Context, Options and
                // listener are peers owned by their managed wrappers and are only kept alive.
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Six-argument form marked Obsolete. Strings go into slots 1, 3 and 4, peers into slots 0,
        /// 2 and 5, so three local references are created and three deleted.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("init", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void Init(Android.Content.Context p0, string p1, Adjoe.Options p2, string p3, string p4, IAdjoeInitialisationListener p5)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            IntPtr native_p4 = JNIEnv.NewString(p4);
            try
            {
                // Six slots, one for each parameter in the descriptor. Keeping the native_
                // variable names tied to their parameter numbers (p1, p3, p4) makes each slot easy
                // to check against the descriptor.
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(native_p3);
                __args[4] = new JniArgumentValue(native_p4);
                __args[5] = new JniArgumentValue(p5 == null ? IntPtr.Zero : ((Java.Lang.Object)p5).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p3);
                JNIEnv.DeleteLocalRef(native_p4);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p5);
            }
        }

        /// <summary>
        /// Context, string and listener, with no Options. The listener goes in slot 2, because the
        /// descriptor has no Options parameter in between.
        /// </summary>
        [Register("init", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void Init(Android.Content.Context p0, string p1, IAdjoeInitialisationListener p2)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("init.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Same argument layout as the four-argument Init, but it calls the Java static method
        /// protectionInit instead of init.
        /// </summary>
        [Register("protectionInit", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void ProtectionInit(Android.Content.Context p0, string p1, Adjoe.Options p2, IAdjoeInitialisationListener p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("protectionInit.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Obsolete six-argument form that mirrors the deprecated Init: strings in slots 1, 3 and
        /// 4, and each of them deleted in the finally block.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("protectionInit", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void ProtectionInit(Android.Content.Context p0, string p1, Adjoe.Options p2, string p3, string p4, IAdjoeInitialisationListener p5)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            IntPtr native_p4 = JNIEnv.NewString(p4);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(native_p3);
                __args[4] = new JniArgumentValue(native_p4);
                __args[5] = new JniArgumentValue(p5 == null ? IntPtr.Zero : ((Java.Lang.Object)p5).Handle);
                _members.StaticMethods.InvokeVoidMethod("protectionInit.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p3);
                JNIEnv.DeleteLocalRef(native_p4);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p5);
            }
        }

        /// <summary>
        /// Exposed as a method, while the similar IsInitialized is a property. Both make a
        /// no-argument "()Z" call each time they are used.
        /// </summary>
        [Register("protectionIsInitialized", "()Z", "")]
        public static unsafe bool ProtectionIsInitialized()
        {
            return _members.StaticMethods.InvokeBooleanMethod("protectionIsInitialized.()Z", null);
        }

        /// <summary>
        /// Takes no arguments and does not touch weak_implementor_SetOfferwallListener, so an
        /// implementor attached through the events is still referenced by that field after this
        /// call.
        /// </summary>
        [Register("removeOfferwallListener", "()V", "")]
        public static unsafe void RemoveOfferwallListener()
        {
            _members.StaticMethods.InvokeVoidMethod("removeOfferwallListener.()V", null);
        }

        /// <summary>
        /// Context plus a campaign listener. The listener is cast to Java.Lang.Object to obtain the
        /// handle Java will call back on.
        /// </summary>
        [Register("requestInstalledPartnerApps", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestInstalledPartnerApps(Android.Content.Context p0, IAdjoeCampaignListener p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestInstalledPartnerApps.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Inserts an AdjoeParams object between the Context and the listener, and the descriptor
        /// lists them in that order.
        /// </summary>
        [Register("requestInstalledPartnerApps", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestInstalledPartnerApps(Android.Content.Context p0, AdjoeParams p1, IAdjoeCampaignListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestInstalledPartnerApps.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Obsolete form taking two strings in place of AdjoeParams. The strings are converted and
        /// freed around the call.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("requestInstalledPartnerApps", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestInstalledPartnerApps(Android.Content.Context p0, string p1, string p2, IAdjoeCampaignListener p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestInstalledPartnerApps.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Passes an Android FrameLayout view along with the Context and listener. The view is a
        /// peer wrapper, so it too is kept alive until the call returns.
        /// </summary>
        [Register("requestPartnerApps", "(Landroid/content/Context;Landroid/widget/FrameLayout;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestPartnerApps(Android.Content.Context p0, Android.Widget.FrameLayout p1, IAdjoeCampaignListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestPartnerApps.(Landroid/content/Context;Landroid/widget/FrameLayout;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Four reference arguments: Context, FrameLayout, AdjoeParams and listener, each kept
        /// alive in the finally block.
        /// </summary>
        [Register("requestPartnerApps", "(Landroid/content/Context;Landroid/widget/FrameLayout;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestPartnerApps(Android.Content.Context p0, Android.Widget.FrameLayout p1, AdjoeParams p2, IAdjoeCampaignListener p3)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestPartnerApps.(Landroid/content/Context;Landroid/widget/FrameLayout;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Obsolete form. Two strings sit between the FrameLayout and the listener, in slots 2 and
        /// 3.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("requestPartnerApps", "(Landroid/content/Context;Landroid/widget/FrameLayout;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestPartnerApps(Android.Content.Context p0, Android.Widget.FrameLayout p1, string p2, string p3, IAdjoeCampaignListener p4)
        {
            IntPtr native_p2 = JNIEnv.NewString(p2);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(native_p3);
                __args[4] = new JniArgumentValue(p4 == null ? IntPtr.Zero : ((Java.Lang.Object)p4).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestPartnerApps.(Landroid/content/Context;Landroid/widget/FrameLayout;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                // Deletes the two Java strings created for slots 2 and 3. The three peer arguments
                // are only kept alive.
                JNIEnv.DeleteLocalRef(native_p2);
                JNIEnv.DeleteLocalRef(native_p3);
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p4);
            }
        }

        /// <summary>
        /// Same four-reference layout as the AdjoeParams overload of RequestPartnerApps, aimed at a
        /// different Java method name.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("requestPostInstallRewardPartnerApps", "(Landroid/content/Context;Landroid/widget/FrameLayout;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeCampaignListener;)V", "")]
        public static unsafe void RequestPostInstallRewardPartnerApps(Android.Content.Context p0, Android.Widget.FrameLayout p1, AdjoeParams p2, IAdjoeCampaignListener p3)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestPostInstallRewardPartnerApps.(Landroid/content/Context;Landroid/widget/FrameLayout;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeCampaignListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Context, AdjoeParams and a reward listener, in that order. Each of the three is kept
        /// alive.
        /// </summary>
        [Register("requestRewards", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeRewardListener;)V", "")]
        public static unsafe void RequestRewards(Android.Content.Context p0, AdjoeParams p1, IAdjoeRewardListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestRewards.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeRewardListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Two-argument form with no AdjoeParams. The listener moves up to slot 1.
        /// </summary>
        [Register("requestRewards", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeRewardListener;)V", "")]
        public static unsafe void RequestRewards(Android.Content.Context p0, IAdjoeRewardListener p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestRewards.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeRewardListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Obsolete form. Two Java strings are created up front and deleted after the call.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("requestRewards", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeRewardListener;)V", "")]
        public static unsafe void RequestRewards(Android.Content.Context p0, string p1, string p2, IAdjoeRewardListener p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestRewards.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeRewardListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Five arguments. The int and bool at the end of the descriptor, "IZ", are values copied
        /// into slots 3 and 4, so only the three reference arguments need KeepAlive.
        /// </summary>
        [Register("requestUsagePermission", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeUsageManagerCallback;IZ)V", "")]
        public static unsafe void RequestUsagePermission(Android.Content.Context p0, AdjoeParams p1, IAdjoeUsageManagerCallback p2, int p3, bool p4)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                __args[3] = new JniArgumentValue(p3);
                __args[4] = new JniArgumentValue(p4);
                _members.StaticMethods.InvokeVoidMethod("requestUsagePermission.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeUsageManagerCallback;IZ)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Minimal form: only a Context and the usage-manager callback.
        /// </summary>
        [Register("requestUsagePermission", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeUsageManagerCallback;)V", "")]
        public static unsafe void RequestUsagePermission(Android.Content.Context p0, IAdjoeUsageManagerCallback p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("requestUsagePermission.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeUsageManagerCallback;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Adds one bool, written to slot 2 to match the trailing Z in the descriptor.
        /// </summary>
        [Register("requestUsagePermission", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeUsageManagerCallback;Z)V", "")]
        public static unsafe void RequestUsagePermission(Android.Content.Context p0, IAdjoeUsageManagerCallback p1, bool p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue(p2);
                _members.StaticMethods.InvokeVoidMethod("requestUsagePermission.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeUsageManagerCallback;Z)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Int then bool, as the "IZ" at the end of the descriptor requires. Swapping slots 2 and 3
        /// would hand Java the wrong types in those positions.
        /// </summary>
        [Register("requestUsagePermission", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeUsageManagerCallback;IZ)V", "")]
        public static unsafe void RequestUsagePermission(Android.Content.Context p0, IAdjoeUsageManagerCallback p1, int p2, bool p3)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                __args[2] = new JniArgumentValue(p2);
                __args[3] = new JniArgumentValue(p3);
                _members.StaticMethods.InvokeVoidMethod("requestUsagePermission.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeUsageManagerCallback;IZ)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Obsolete six-argument form. It has two strings in slots 1 and 2, the callback in slot 3,
        /// and the int and bool in slots 4 and 5.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("requestUsagePermission", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeUsageManagerCallback;IZ)V", "")]
        public static unsafe void RequestUsagePermission(Android.Content.Context p0, string p1, string p2, IAdjoeUsageManagerCallback p3, int p4, bool p5)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                __args[4] = new JniArgumentValue(p4);
                __args[5] = new JniArgumentValue(p5);
                _members.StaticMethods.InvokeVoidMethod("requestUsagePermission.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeUsageManagerCallback;IZ)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Worked trace: SendUserEvent(ctx, 12, "x") fills slot 0 with the Context handle, slot 1
        /// with the jint 12 and slot 2 with a new Java String for "x". It then calls
        /// "sendUserEvent.(Landroid/content/Context;ILjava/lang/String;)V" and deletes that string
        /// afterwards.
        /// </summary>
        [Register("sendUserEvent", "(Landroid/content/Context;ILjava/lang/String;)V", "")]
        public static unsafe void SendUserEvent(Android.Content.Context p0, int p1, string p2)
        {
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                _members.StaticMethods.InvokeVoidMethod("sendUserEvent.(Landroid/content/Context;ILjava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Adds an AdjoeParams object in slot 3, so both it and the Context are kept alive.
        /// </summary>
        [Register("sendUserEvent", "(Landroid/content/Context;ILjava/lang/String;Lio/adjoe/sdk/AdjoeParams;)V", "")]
        public static unsafe void SendUserEvent(Android.Content.Context p0, int p1, string p2, AdjoeParams p3)
        {
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : p3.Handle);
                _members.StaticMethods.InvokeVoidMethod("sendUserEvent.(Landroid/content/Context;ILjava/lang/String;Lio/adjoe/sdk/AdjoeParams;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Obsolete form with three strings, in slots 2, 3 and 4. Only the Context is a peer, so it
        /// is the only KeepAlive.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("sendUserEvent", "(Landroid/content/Context;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SendUserEvent(Android.Content.Context p0, int p1, string p2, string p3, string p4)
        {
            IntPtr native_p2 = JNIEnv.NewString(p2);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            IntPtr native_p4 = JNIEnv.NewString(p4);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(native_p3);
                __args[4] = new JniArgumentValue(native_p4);
                _members.StaticMethods.InvokeVoidMethod("sendUserEvent.(Landroid/content/Context;ILjava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p2);
                JNIEnv.DeleteLocalRef(native_p3);
                JNIEnv.DeleteLocalRef(native_p4);
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// Takes a Java.Lang.Class object rather than a managed Type. A caller holding a managed
        /// activity type has to convert it first, for example with Java.Lang.Class.FromType.
        /// </summary>
        [Register("setInstalledAppsActivity", "(Landroid/content/Context;Ljava/lang/Class;)V", "")]
        public static unsafe void SetInstalledAppsActivity(Android.Content.Context p0, Java.Lang.Class p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                _members.StaticMethods.InvokeVoidMethod("setInstalledAppsActivity.(Landroid/content/Context;Ljava/lang/Class;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// The only wrapper here without a Context. Passing null sends Java null, which is what the
        /// events' remove path relies on when it calls SetOfferwallListener(null).
        /// </summary>
        [Register("setOfferwallListener", "(Lio/adjoe/sdk/AdjoeOfferwallListener;)V", "")]
        public static unsafe void SetOfferwallListener(IAdjoeOfferwallListener p0)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : ((Java.Lang.Object)p0).Handle);
                _members.StaticMethods.InvokeVoidMethod("setOfferwallListener.(Lio/adjoe/sdk/AdjoeOfferwallListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
            }
        }

        /// <summary>
        /// The AdjoeGender argument is an object reference, not an int, so it goes through its
        /// Handle and is kept alive. The three ints in slots 3 to 5 are plain values.
        /// </summary>
        [Register("setProfile", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeGender;III)V", "")]
        public static unsafe void SetProfile(Android.Content.Context p0, string p1, AdjoeGender p2, int p3, int p4, int p5)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3);
                __args[4] = new JniArgumentValue(p4);
                __args[5] = new JniArgumentValue(p5);
                _members.StaticMethods.InvokeVoidMethod("setProfile.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeGender;III)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Takes a Java.Util.Date for the date argument, so a .NET DateTime has to be turned into a
        /// Java Date before the call.
        /// </summary>
        [Register("setProfile", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;)V", "")]
        public static unsafe void SetProfile(Android.Content.Context p0, string p1, AdjoeGender p2, Java.Util.Date p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : p3.Handle);
                _members.StaticMethods.InvokeVoidMethod("setProfile.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Obsolete form. The Date is followed by two strings, and three Java strings in all are
        /// created and deleted.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("setProfile", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SetProfile(Android.Content.Context p0, string p1, AdjoeGender p2, Java.Util.Date p3, string p4, string p5)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p4 = JNIEnv.NewString(p4);
            IntPtr native_p5 = JNIEnv.NewString(p5);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[6];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : p3.Handle);
                __args[4] = new JniArgumentValue(native_p4);
                __args[5] = new JniArgumentValue(native_p5);
                _members.StaticMethods.InvokeVoidMethod("setProfile.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;Ljava/lang/String;Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p4);
                JNIEnv.DeleteLocalRef(native_p5);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Passes an AdjoeUserProfile object instead of separate gender and date arguments, plus
        /// AdjoeParams.
        /// </summary>
        [Register("setProfile", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeUserProfile;Lio/adjoe/sdk/AdjoeParams;)V", "")]
        public static unsafe void SetProfile(Android.Content.Context p0, string p1, AdjoeUserProfile p2, AdjoeParams p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : p3.Handle);
                _members.StaticMethods.InvokeVoidMethod("setProfile.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeUserProfile;Lio/adjoe/sdk/AdjoeParams;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Obsolete form pairing AdjoeUserProfile with two trailing strings, in slots 3 and 4.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("setProfile", "(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeUserProfile;Ljava/lang/String;Ljava/lang/String;)V", "")]
        public static unsafe void SetProfile(Android.Content.Context p0, string p1, AdjoeUserProfile p2, string p3, string p4)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p3 = JNIEnv.NewString(p3);
            IntPtr native_p4 = JNIEnv.NewString(p4);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[5];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : p2.Handle);
                __args[3] = new JniArgumentValue(native_p3);
                __args[4] = new JniArgumentValue(native_p4);
                _members.StaticMethods.InvokeVoidMethod("setProfile.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/AdjoeUserProfile;Ljava/lang/String;Ljava/lang/String;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p3);
                JNIEnv.DeleteLocalRef(native_p4);
                GC.KeepAlive(p0);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Same Context-plus-Class shape as SetInstalledAppsActivity, aimed at a different Java
        /// method.
        /// </summary>
        [Register("setRecommendedAppsActivity", "(Landroid/content/Context;Ljava/lang/Class;)V", "")]
        public static unsafe void SetRecommendedAppsActivity(Android.Content.Context p0, Java.Lang.Class p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                _members.StaticMethods.InvokeVoidMethod("setRecommendedAppsActivity.(Landroid/content/Context;Ljava/lang/Class;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Two-argument form. The initialisation listener interface is reused here as the callback.
        /// </summary>
        [Register("setTosAccepted", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void SetTosAccepted(Android.Content.Context p0, IAdjoeInitialisationListener p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("setTosAccepted.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Adds AdjoeParams in slot 1, ahead of the listener.
        /// </summary>
        [Register("setTosAccepted", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void SetTosAccepted(Android.Content.Context p0, AdjoeParams p1, IAdjoeInitialisationListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("setTosAccepted.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Obsolete form with two strings between the Context and the listener.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("setTosAccepted", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void SetTosAccepted(Android.Content.Context p0, string p1, string p2, IAdjoeInitialisationListener p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("setTosAccepted.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Context plus AdjoeParams, with no listener, so no callback can report completion through
        /// this call.
        /// </summary>
        [Register("setUAParams", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;)V", "")]
        public static unsafe void SetUAParams(Android.Content.Context p0, AdjoeParams p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                _members.StaticMethods.InvokeVoidMethod("setUAParams.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Mirrors SetTosAccepted's two-argument shape, aimed at a different Java method.
        /// </summary>
        [Register("setUsagePermissionAccepted", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void SetUsagePermissionAccepted(Android.Content.Context p0, IAdjoeInitialisationListener p1)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[2];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : ((Java.Lang.Object)p1).Handle);
                _members.StaticMethods.InvokeVoidMethod("setUsagePermissionAccepted.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
            }
        }

        /// <summary>
        /// Adds AdjoeParams in slot 1, like the matching SetTosAccepted overload.
        /// </summary>
        [Register("setUsagePermissionAccepted", "(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void SetUsagePermissionAccepted(Android.Content.Context p0, AdjoeParams p1, IAdjoeInitialisationListener p2)
        {
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[3];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(p1 == null ? IntPtr.Zero : p1.Handle);
                __args[2] = new JniArgumentValue(p2 == null ? IntPtr.Zero : ((Java.Lang.Object)p2).Handle);
                _members.StaticMethods.InvokeVoidMethod("setUsagePermissionAccepted.(Landroid/content/Context;Lio/adjoe/sdk/AdjoeParams;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                GC.KeepAlive(p0);
                GC.KeepAlive(p1);
                GC.KeepAlive(p2);
            }
        }

        /// <summary>
        /// Obsolete form. Two Java strings are created before the try block and deleted in the
        /// finally block.
        /// </summary>
        [Obsolete("deprecated")]
        [Register("setUsagePermissionAccepted", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", "")]
        public static unsafe void SetUsagePermissionAccepted(Android.Content.Context p0, string p1, string p2, IAdjoeInitialisationListener p3)
        {
            IntPtr native_p1 = JNIEnv.NewString(p1);
            IntPtr native_p2 = JNIEnv.NewString(p2);
            try
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[4];
                __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                __args[1] = new JniArgumentValue(native_p1);
                __args[2] = new JniArgumentValue(native_p2);
                __args[3] = new JniArgumentValue(p3 == null ? IntPtr.Zero : ((Java.Lang.Object)p3).Handle);
                _members.StaticMethods.InvokeVoidMethod("setUsagePermissionAccepted.(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", __args);
            }
            finally
            {
                JNIEnv.DeleteLocalRef(native_p1);
                JNIEnv.DeleteLocalRef(native_p2);
                GC.KeepAlive(p0);
                GC.KeepAlive(p3);
            }
        }

        /// <summary>
        /// Both events share one implementor. The add accessor hands EventHelper the weak
        /// reference, a factory for a new implementor, SetOfferwallListener to install it in Java,
        /// and a lambda that attaches this handler to the implementor's OnOfferwallClosedHandler.
        /// When no live implementor exists, the factory builds one and SetOfferwallListener passes
        /// it to Java.
        /// </summary>
        public event EventHandler<OfferwallClosedEventArgs> OfferwallClosed
        {
            add
            {
                EventHelper.AddEventHandler<IAdjoeOfferwallListener, IAdjoeOfferwallListenerImplementor>(
                    ref weak_implementor_SetOfferwallListener,
                    __CreateIAdjoeOfferwallListenerImplementor,
                    SetOfferwallListener,
                    __h => __h.OnOfferwallClosedHandler += value);
            }
            // The remove accessor detaches the handler from the shared implementor. The __IsEmpty
            // check decides when nothing is left, and then the lambda clears the Java listener by
            // passing null to SetOfferwallListener.
            remove
            {
                EventHelper.RemoveEventHandler<IAdjoeOfferwallListener, IAdjoeOfferwallListenerImplementor>(
                    ref weak_implementor_SetOfferwallListener,
                    IAdjoeOfferwallListenerImplementor.__IsEmpty,
                    __v => SetOfferwallListener(null),
                    __h => __h.OnOfferwallClosedHandler -= value);
            }
        }

        /// <summary>
        /// Uses the same weak reference, factory and setter as OfferwallClosed. Adding an Opened
        /// handler after a Closed handler reuses the implementor already installed, as long as it
        /// is still alive.
        /// </summary>
        public event EventHandler<OfferwallOpenedEventArgs> OfferwallOpened
        {
            add
            {
                EventHelper.AddEventHandler<IAdjoeOfferwallListener, IAdjoeOfferwallListenerImplementor>(
                    ref weak_implementor_SetOfferwallListener,
                    __CreateIAdjoeOfferwallListenerImplementor,
                    SetOfferwallListener,
                    __h => __h.OnOfferwallOpenedHandler += value);
            }
            remove
            {
                EventHelper.RemoveEventHandler<IAdjoeOfferwallListener, IAdjoeOfferwallListenerImplementor>(
                    ref weak_implementor_SetOfferwallListener,
                    IAdjoeOfferwallListenerImplementor.__IsEmpty,
                    __v => SetOfferwallListener(null),
                    __h => __h.OnOfferwallOpenedHandler -= value);
            }
        }

        /// <summary>
        /// Factory passed to EventHelper. It passes this instance to the new implementor's
        /// constructor.
        /// </summary>
        private IAdjoeOfferwallListenerImplementor __CreateIAdjoeOfferwallListenerImplementor()
        {
            return new IAdjoeOfferwallListenerImplementor(this);
        }

        /// <summary>
        /// Wraps a Java enum. Each constant is read from its Java static field on every access, and
        /// ValueOf and Values call the enum's standard static methods.
        /// </summary>
        [Register("io/adjoe/sdk/Adjoe$CampaignType", DoNotGenerateAcw = true)]
        public sealed class CampaignType : Java.Lang.Enum
        {
            /// <summary>
            /// A separate peer table keyed by the nested class name
            /// io/adjoe/sdk/Adjoe$CampaignType. It hides the outer class's _members inside this
            /// type.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/Adjoe$CampaignType", typeof(Adjoe.CampaignType));

            [Register("AFFILIATE")]
            public static Adjoe.CampaignType Affiliate
            {
                get
                {
                    // The key joins the field name and its type descriptor. Each read performs a
                    // fresh JNI static field lookup and wraps the result, and nothing is cached
                    // here.
                    var __v = _members.StaticFields.GetObjectValue("AFFILIATE.Lio/adjoe/sdk/Adjoe$CampaignType;");
                    // TransferLocalRef hands the field value's local reference to the wrapper, so
                    // it is released with the wrapper and not left behind.
                    return Java.Lang.Object.GetObject<Adjoe.CampaignType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("INCENT")]
            public static Adjoe.CampaignType Incent
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("INCENT.Lio/adjoe/sdk/Adjoe$CampaignType;");
                    return Java.Lang.Object.GetObject<Adjoe.CampaignType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("NETWORK")]
            public static Adjoe.CampaignType Network
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("NETWORK.Lio/adjoe/sdk/Adjoe$CampaignType;");
                    return Java.Lang.Object.GetObject<Adjoe.CampaignType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("NONE")]
            public static Adjoe.CampaignType None
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("NONE.Lio/adjoe/sdk/Adjoe$CampaignType;");
                    return Java.Lang.Object.GetObject<Adjoe.CampaignType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            [Register("ORGANIC")]
            public static Adjoe.CampaignType Organic
            {
                get
                {
                    var __v = _members.StaticFields.GetObjectValue("ORGANIC.Lio/adjoe/sdk/Adjoe$CampaignType;");
                    return Java.Lang.Object.GetObject<Adjoe.CampaignType>(__v.Handle, JniHandleOwnership.TransferLocalRef);
                }
            }

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Used by the runtime when a Java enum reference needs a managed wrapper, such as the
            /// results of the property getters and ValueOf below.
            /// </summary>
            internal CampaignType(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Java's Enum.valueOf matches the exact constant name, so "NONE" resolves but "None"
            /// does not. A name that matches no constant makes Java throw IllegalArgumentException,
            /// which reaches the caller as an exception.
            /// </summary>
            [Register("valueOf", "(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$CampaignType;", "")]
            public static unsafe Adjoe.CampaignType ValueOf(string p0)
            {
                // Only a Java string is passed, so the finally block deletes it and there is no
                // managed peer to keep alive.
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.StaticMethods.InvokeObjectMethod("valueOf.(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$CampaignType;", __args);
                    return Java.Lang.Object.GetObject<Adjoe.CampaignType>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Java's values() returns a new array on each call. GetArray converts it into a
            /// managed CampaignType[] and, with TransferLocalRef, frees the reference to the Java
            /// array.
            /// </summary>
            [Register("values", "()[Lio/adjoe/sdk/Adjoe$CampaignType;", "")]
            public static unsafe Adjoe.CampaignType[] Values()
            {
                var __rm = _members.StaticMethods.InvokeObjectMethod("values.()[Lio/adjoe/sdk/Adjoe$CampaignType;", null);
                return (Adjoe.CampaignType[])JNIEnv.GetArray(__rm.Handle, JniHandleOwnership.TransferLocalRef, typeof(Adjoe.CampaignType));
            }
        }

        /// <summary>
        /// The third Register value names the Invoker used when a Java-side implementation has to
        /// be seen as this interface. Each method's connector string names the static Get...Handler
        /// the runtime calls to fetch the delegate that lets Java call into a managed
        /// implementation.
        /// </summary>
        [Register("io/adjoe/sdk/Adjoe$FaceVerificationCallback", "", "IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker")]
        public interface IFaceVerificationCallback : IJavaObject, IDisposable, IJavaPeerable
        {
            [Register("onAlreadyVerified", "()V", "GetOnAlreadyVerifiedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnAlreadyVerified();

            [Register("onCancel", "()V", "GetOnCancelHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnCancel();

            /// <summary>
            /// The connector name encodes the parameter type: Ljava_lang_Exception_ stands for the
            /// descriptor "(Ljava/lang/Exception;)V", which is how this method's handler is told
            /// apart from the no-argument ones.
            /// </summary>
            [Register("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnError(Java.Lang.Exception p0);

            [Register("onLivenessCheckFailed", "()V", "GetOnLivenessCheckFailedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnLivenessCheckFailed();

            [Register("onMaxAttemptsReached", "()V", "GetOnMaxAttemptsReachedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnMaxAttemptsReached();

            [Register("onNotInitialized", "()V", "GetOnNotInitializedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnNotInitialized();

            [Register("onPendingReview", "()V", "GetOnPendingReviewHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnPendingReview();

            [Register("onSuccess", "()V", "GetOnSuccessHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnSuccess();

            [Register("onTosIsNotAccepted", "()V", "GetOnTosIsNotAcceptedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnTosIsNotAccepted();
        }

        /// <summary>
        /// Wraps a Java object that implements the callback interface, so managed code can call it.
        /// It also hosts the static native entry points through which Java calls managed
        /// implementations.
        /// </summary>
        [Register("io/adjoe/sdk/Adjoe$FaceVerificationCallback", DoNotGenerateAcw = true)]
        internal class IFaceVerificationCallbackInvoker : Java.Lang.Object, Adjoe.IFaceVerificationCallback
        {
            /// <summary>
            /// Keyed by the interface name. java_class_ref therefore refers to the interface class,
            /// which Validate checks against, while class_ref below holds the object's actual
            /// class.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/Adjoe$FaceVerificationCallback", typeof(Adjoe.IFaceVerificationCallbackInvoker));

            /// <summary>
            /// Global reference to the runtime class of the wrapped Java object. It is created in
            /// the constructor, used to resolve method IDs and deleted in Dispose.
            /// </summary>
            private IntPtr class_ref;

            /// <summary>
            /// The cb_ delegates are static because one delegate serves every instance: Java passes
            /// the target object as native__this. The id_ method IDs are per instance because each
            /// is resolved against that instance's own class_ref.
            /// </summary>
            private static Delegate cb_onAlreadyVerified;
            private IntPtr id_onAlreadyVerified;
            private static Delegate cb_onCancel;
            private IntPtr id_onCancel;
            private static Delegate cb_onError_Ljava_lang_Exception_;
            private IntPtr id_onError_Ljava_lang_Exception_;
            private static Delegate cb_onLivenessCheckFailed;
            private IntPtr id_onLivenessCheckFailed;
            private static Delegate cb_onMaxAttemptsReached;
            private IntPtr id_onMaxAttemptsReached;
            private static Delegate cb_onNotInitialized;
            private IntPtr id_onNotInitialized;
            private static Delegate cb_onPendingReview;
            private IntPtr id_onPendingReview;
            private static Delegate cb_onSuccess;
            private IntPtr id_onSuccess;
            private static Delegate cb_onTosIsNotAccepted;
            private IntPtr id_onTosIsNotAccepted;

            private static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                // Returns the wrapped object's actual class, unlike Adjoe, whose ThresholdClass
                // returns its fixed Java class.
                get { return class_ref; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Lets the runtime turn a raw handle into the interface type. It defers to
            /// Java.Lang.Object.GetObject with the caller's ownership choice.
            /// </summary>
            public static Adjoe.IFaceVerificationCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(handle, transfer);
            }

            /// <summary>
            /// Runs as the base-constructor argument, before the base constructor, so no wrapper is
            /// ever built around an object that is not an instance of the Java interface. The
            /// exception message names the actual Java class to help find the bad value.
            /// </summary>
            private static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'io.adjoe.sdk.Adjoe.FaceVerificationCallback'.");
                return handle;
            }

            /// <summary>
            /// Deletes the class global reference at most once: the field is set to zero
            /// afterwards, so a second Dispose skips the delete. It then lets the base class
            /// release the object handle.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// GetObjectClass returns a local reference, which stops being valid once the current
            /// native frame ends. It is promoted to a global reference so the invoker can keep
            /// using it, and the local reference is then deleted.
            /// </summary>
            public IFaceVerificationCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            /// <summary>
            /// Creates the delegate on first use and caches it in a static field.
            /// JNINativeWrapper.CreateDelegate wraps n_OnAlreadyVerified so it can be registered as
            /// a JNI native, and the cached field keeps the delegate reachable for as long as Java
            /// may call it.
            /// </summary>
            private static Delegate GetOnAlreadyVerifiedHandler()
            {
                if (cb_onAlreadyVerified == null)
                    cb_onAlreadyVerified = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnAlreadyVerified));
                return cb_onAlreadyVerified;
            }

            /// <summary>
            /// Entry point Java calls. It looks up the managed object behind native__this with
            /// DoNotTransfer, because that reference belongs to the caller's JNI frame, and then
            /// forwards the call through the interface.
            /// </summary>
            private static void n_OnAlreadyVerified(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnAlreadyVerified();
            }

            /// <summary>
            /// Managed-to-Java direction. The first call resolves the method ID from class_ref with
            /// the descriptor "()V", and later calls on this instance reuse the cached ID.
            /// </summary>
            public void OnAlreadyVerified()
            {
                if (id_onAlreadyVerified == IntPtr.Zero)
                    id_onAlreadyVerified = JNIEnv.GetMethodID(class_ref, "onAlreadyVerified", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onAlreadyVerified);
            }

            /// <summary>
            /// Same lazy, cached delegate pattern as GetOnAlreadyVerifiedHandler, wrapping
            /// n_OnCancel.
            /// </summary>
            private static Delegate GetOnCancelHandler()
            {
                if (cb_onCancel == null)
                    cb_onCancel = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnCancel));
                return cb_onCancel;
            }

            private static void n_OnCancel(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnCancel();
            }

            /// <summary>
            /// Resolves "onCancel" on the wrapped object's class on first use, then calls it with
            /// no arguments.
            /// </summary>
            public void OnCancel()
            {
                if (id_onCancel == IntPtr.Zero)
                    id_onCancel = JNIEnv.GetMethodID(class_ref, "onCancel", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onCancel);
            }

            /// <summary>
            /// Uses the _JniMarshal_PPL_V shape: the JNI environment, the target object and one
            /// reference argument, returning void.
            /// </summary>
            private static Delegate GetOnError_Ljava_lang_Exception_Handler()
            {
                if (cb_onError_Ljava_lang_Exception_ == null)
                    cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnError_Ljava_lang_Exception_));
                return cb_onError_Ljava_lang_Exception_;
            }

            /// <summary>
            /// Wraps the incoming exception reference without taking ownership, for the same
            /// frame-ownership reason as native__this, and passes it to the managed OnError.
            /// </summary>
            private static void n_OnError_Ljava_lang_Exception_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var p0 = Java.Lang.Object.GetObject<Java.Lang.Exception>(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnError(p0);
            }

            /// <summary>
            /// A null exception is sent as IntPtr.Zero, that is, Java null. The one-element JValue
            /// array matches the single parameter in the descriptor.
            /// </summary>
            public unsafe void OnError(Java.Lang.Exception p0)
            {
                if (id_onError_Ljava_lang_Exception_ == IntPtr.Zero)
                    id_onError_Ljava_lang_Exception_ = JNIEnv.GetMethodID(class_ref, "onError", "(Ljava/lang/Exception;)V");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
                JNIEnv.CallVoidMethod(Handle, id_onError_Ljava_lang_Exception_, __args);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnLivenessCheckFailed, following the
            /// same pattern as the other handlers.
            /// </summary>
            private static Delegate GetOnLivenessCheckFailedHandler()
            {
                if (cb_onLivenessCheckFailed == null)
                    cb_onLivenessCheckFailed = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnLivenessCheckFailed));
                return cb_onLivenessCheckFailed;
            }

            private static void n_OnLivenessCheckFailed(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnLivenessCheckFailed();
            }

            /// <summary>
            /// Resolves the method ID on first use against class_ref, then makes a void call with
            /// no arguments.
            /// </summary>
            public void OnLivenessCheckFailed()
            {
                if (id_onLivenessCheckFailed == IntPtr.Zero)
                    id_onLivenessCheckFailed = JNIEnv.GetMethodID(class_ref, "onLivenessCheckFailed", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onLivenessCheckFailed);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnMaxAttemptsReached.
            /// </summary>
            private static Delegate GetOnMaxAttemptsReachedHandler()
            {
                if (cb_onMaxAttemptsReached == null)
                    cb_onMaxAttemptsReached = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnMaxAttemptsReached));
                return cb_onMaxAttemptsReached;
            }

            private static void n_OnMaxAttemptsReached(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnMaxAttemptsReached();
            }

            public void OnMaxAttemptsReached()
            {
                if (id_onMaxAttemptsReached == IntPtr.Zero)
                    id_onMaxAttemptsReached = JNIEnv.GetMethodID(class_ref, "onMaxAttemptsReached", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onMaxAttemptsReached);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnNotInitialized.
            /// </summary>
            private static Delegate GetOnNotInitializedHandler()
            {
                if (cb_onNotInitialized == null)
                    cb_onNotInitialized = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnNotInitialized));
                return cb_onNotInitialized;
            }

            private static void n_OnNotInitialized(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnNotInitialized();
            }

            public void OnNotInitialized()
            {
                if (id_onNotInitialized == IntPtr.Zero)
                    id_onNotInitialized = JNIEnv.GetMethodID(class_ref, "onNotInitialized", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onNotInitialized);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnPendingReview.
            /// </summary>
            private static Delegate GetOnPendingReviewHandler()
            {
                if (cb_onPendingReview == null)
                    cb_onPendingReview = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnPendingReview));
                return cb_onPendingReview;
            }

            private static void n_OnPendingReview(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnPendingReview();
            }

            public void OnPendingReview()
            {
                if (id_onPendingReview == IntPtr.Zero)
                    id_onPendingReview = JNIEnv.GetMethodID(class_ref, "onPendingReview", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onPendingReview);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnSuccess.
            /// </summary>
            private static Delegate GetOnSuccessHandler()
            {
                if (cb_onSuccess == null)
                    cb_onSuccess = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnSuccess));
                return cb_onSuccess;
            }

            private static void n_OnSuccess(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnSuccess();
            }

            public void OnSuccess()
            {
                if (id_onSuccess == IntPtr.Zero)
                    id_onSuccess = JNIEnv.GetMethodID(class_ref, "onSuccess", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onSuccess);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnTosIsNotAccepted, the last of the nine
            /// callback methods declared on the interface.
            /// </summary>
            private static Delegate GetOnTosIsNotAcceptedHandler()
            {
                if (cb_onTosIsNotAccepted == null)
                    cb_onTosIsNotAccepted = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnTosIsNotAccepted));
                return cb_onTosIsNotAccepted;
            }

            private static void n_OnTosIsNotAccepted(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnTosIsNotAccepted();
            }

            /// <summary>
            /// Resolves "onTosIsNotAccepted" on first use and caches the ID in this instance's
            /// id_onTosIsNotAccepted.
            /// </summary>
            public void OnTosIsNotAccepted()
            {
                if (id_onTosIsNotAccepted == IntPtr.Zero)
                    id_onTosIsNotAccepted = JNIEnv.GetMethodID(class_ref, "onTosIsNotAccepted", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onTosIsNotAccepted);
            }
        }

        /// <summary>
        /// A second callback interface, with seven methods. Its Register attributes point to
        /// IFaceVerificationStatusCallbackInvoker, so its handlers resolve to that class and never
        /// to the verification invoker above, even where method names match.
        /// </summary>
        [Register("io/adjoe/sdk/Adjoe$FaceVerificationStatusCallback", "", "IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker")]
        public interface IFaceVerificationStatusCallback : IJavaObject, IDisposable, IJavaPeerable
        {
            [Register("onError", "(Ljava/lang/Exception;)V", "GetOnError_Ljava_lang_Exception_Handler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnError(Java.Lang.Exception p0);

            [Register("onMaxAttemptsReached", "()V", "GetOnMaxAttemptsReachedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnMaxAttemptsReached();

            [Register("onNotInitialized", "()V", "GetOnNotInitializedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnNotInitialized();

            [Register("onNotVerified", "()V", "GetOnNotVerifiedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnNotVerified();

            [Register("onPendingReview", "()V", "GetOnPendingReviewHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnPendingReview();

            [Register("onTosIsNotAccepted", "()V", "GetOnTosIsNotAcceptedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnTosIsNotAccepted();

            [Register("onVerified", "()V", "GetOnVerifiedHandler:IO.Adjoe.Sdk.Adjoe/IFaceVerificationStatusCallbackInvoker, Norrorio.App.Android.AdJoe")]
            void OnVerified();
        }

        /// <summary>
        /// Follows the same two-way pattern as IFaceVerificationCallbackInvoker: static delegates
        /// for Java-to-managed calls, and per-instance method IDs for managed-to-Java calls.
        /// </summary>
        [Register("io/adjoe/sdk/Adjoe$FaceVerificationStatusCallback", DoNotGenerateAcw = true)]
        internal class IFaceVerificationStatusCallbackInvoker : Java.Lang.Object, Adjoe.IFaceVerificationStatusCallback
        {
            /// <summary>
            /// Keyed by the status interface name, so Validate accepts only objects that implement
            /// that interface.
            /// </summary>
            private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/Adjoe$FaceVerificationStatusCallback", typeof(Adjoe.IFaceVerificationStatusCallbackInvoker));

            private IntPtr class_ref;

            /// <summary>
            /// These static delegate fields belong to this class and are separate from the
            /// same-named fields in the verification invoker, so each interface registers its own
            /// delegates.
            /// </summary>
            private static Delegate cb_onError_Ljava_lang_Exception_;
            private IntPtr id_onError_Ljava_lang_Exception_;
            private static Delegate cb_onMaxAttemptsReached;
            private IntPtr id_onMaxAttemptsReached;
            private static Delegate cb_onNotInitialized;
            private IntPtr id_onNotInitialized;
            private static Delegate cb_onNotVerified;
            private IntPtr id_onNotVerified;
            private static Delegate cb_onPendingReview;
            private IntPtr id_onPendingReview;
            private static Delegate cb_onTosIsNotAccepted;
            private IntPtr id_onTosIsNotAccepted;
            private static Delegate cb_onVerified;
            private IntPtr id_onVerified;

            private static IntPtr java_class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return class_ref; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            public static Adjoe.IFaceVerificationStatusCallback GetObject(IntPtr handle, JniHandleOwnership transfer)
            {
                return Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(handle, transfer);
            }

            /// <summary>
            /// Runs before the base constructor and throws InvalidCastException when the handle's
            /// object does not implement the status callback interface.
            /// </summary>
            private static IntPtr Validate(IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf(handle, java_class_ref))
                    throw new InvalidCastException("Unable to convert instance of type '" + JNIEnv.GetClassNameFromInstance(handle) + "' to type 'io.adjoe.sdk.Adjoe.FaceVerificationStatusCallback'.");
                return handle;
            }

            /// <summary>
            /// Frees the class global reference once, zeroes the field, then lets the base class
            /// release the object handle.
            /// </summary>
            protected override void Dispose(bool disposing)
            {
                if (class_ref != IntPtr.Zero)
                    JNIEnv.DeleteGlobalRef(class_ref);
                class_ref = IntPtr.Zero;
                base.Dispose(disposing);
            }

            /// <summary>
            /// Promotes the object's class from a local reference to a global reference so the
            /// cached method IDs can be looked up later from any call.
            /// </summary>
            public IFaceVerificationStatusCallbackInvoker(IntPtr handle, JniHandleOwnership transfer) : base(Validate(handle), transfer)
            {
                IntPtr local_ref = JNIEnv.GetObjectClass(Handle);
                class_ref = JNIEnv.NewGlobalRef(local_ref);
                JNIEnv.DeleteLocalRef(local_ref);
            }

            private static Delegate GetOnError_Ljava_lang_Exception_Handler()
            {
                if (cb_onError_Ljava_lang_Exception_ == null)
                    cb_onError_Ljava_lang_Exception_ = JNINativeWrapper.CreateDelegate(new _JniMarshal_PPL_V(n_OnError_Ljava_lang_Exception_));
                return cb_onError_Ljava_lang_Exception_;
            }

            /// <summary>
            /// Wraps the incoming exception reference without taking ownership and forwards it to
            /// the managed OnError.
            /// </summary>
            private static void n_OnError_Ljava_lang_Exception_(IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                var p0 = Java.Lang.Object.GetObject<Java.Lang.Exception>(native_p0, JniHandleOwnership.DoNotTransfer);
                __this.OnError(p0);
            }

            /// <summary>
            /// Sends a null exception as Java null. The JValue slot count must stay at one to match
            /// "(Ljava/lang/Exception;)V".
            /// </summary>
            public unsafe void OnError(Java.Lang.Exception p0)
            {
                if (id_onError_Ljava_lang_Exception_ == IntPtr.Zero)
                    id_onError_Ljava_lang_Exception_ = JNIEnv.GetMethodID(class_ref, "onError", "(Ljava/lang/Exception;)V");
                JValue* __args = stackalloc JValue[1];
                __args[0] = new JValue(p0 == null ? IntPtr.Zero : p0.Handle);
                JNIEnv.CallVoidMethod(Handle, id_onError_Ljava_lang_Exception_, __args);
            }

            private static Delegate GetOnMaxAttemptsReachedHandler()
            {
                if (cb_onMaxAttemptsReached == null)
                    cb_onMaxAttemptsReached = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnMaxAttemptsReached));
                return cb_onMaxAttemptsReached;
            }

            private static void n_OnMaxAttemptsReached(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnMaxAttemptsReached();
            }

            public void OnMaxAttemptsReached()
            {
                if (id_onMaxAttemptsReached == IntPtr.Zero)
                    id_onMaxAttemptsReached = JNIEnv.GetMethodID(class_ref, "onMaxAttemptsReached", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onMaxAttemptsReached);
            }

            private static Delegate GetOnNotInitializedHandler()
            {
                if (cb_onNotInitialized == null)
                    cb_onNotInitialized = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnNotInitialized));
                return cb_onNotInitialized;
            }

            private static void n_OnNotInitialized(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnNotInitialized();
            }

            public void OnNotInitialized()
            {
                if (id_onNotInitialized == IntPtr.Zero)
                    id_onNotInitialized = JNIEnv.GetMethodID(class_ref, "onNotInitialized", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onNotInitialized);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnNotVerified. This method exists only
            /// on the status interface.
            /// </summary>
            private static Delegate GetOnNotVerifiedHandler()
            {
                if (cb_onNotVerified == null)
                    cb_onNotVerified = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnNotVerified));
                return cb_onNotVerified;
            }

            private static void n_OnNotVerified(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnNotVerified();
            }

            /// <summary>
            /// Resolves "onNotVerified" on the wrapped object's class on first use.
            /// </summary>
            public void OnNotVerified()
            {
                if (id_onNotVerified == IntPtr.Zero)
                    id_onNotVerified = JNIEnv.GetMethodID(class_ref, "onNotVerified", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onNotVerified);
            }

            private static Delegate GetOnPendingReviewHandler()
            {
                if (cb_onPendingReview == null)
                    cb_onPendingReview = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnPendingReview));
                return cb_onPendingReview;
            }

            private static void n_OnPendingReview(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnPendingReview();
            }

            public void OnPendingReview()
            {
                if (id_onPendingReview == IntPtr.Zero)
                    id_onPendingReview = JNIEnv.GetMethodID(class_ref, "onPendingReview", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onPendingReview);
            }

            private static Delegate GetOnTosIsNotAcceptedHandler()
            {
                if (cb_onTosIsNotAccepted == null)
                    cb_onTosIsNotAccepted = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnTosIsNotAccepted));
                return cb_onTosIsNotAccepted;
            }

            private static void n_OnTosIsNotAccepted(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnTosIsNotAccepted();
            }

            public void OnTosIsNotAccepted()
            {
                if (id_onTosIsNotAccepted == IntPtr.Zero)
                    id_onTosIsNotAccepted = JNIEnv.GetMethodID(class_ref, "onTosIsNotAccepted", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onTosIsNotAccepted);
            }

            /// <summary>
            /// Lazily builds and caches the delegate for n_OnVerified, the status interface's
            /// counterpart to OnSuccess on the verification interface.
            /// </summary>
            private static Delegate GetOnVerifiedHandler()
            {
                if (cb_onVerified == null)
                    cb_onVerified = JNINativeWrapper.CreateDelegate(new _JniMarshal_PP_V(n_OnVerified));
                return cb_onVerified;
            }

            private static void n_OnVerified(IntPtr jnienv, IntPtr native__this)
            {
                var __this = Java.Lang.Object.GetObject<Adjoe.IFaceVerificationStatusCallback>(jnienv, native__this, JniHandleOwnership.DoNotTransfer);
                __this.OnVerified();
            }

            /// <summary>
            /// Resolves "onVerified" on first use and calls it with no arguments.
            /// </summary>
            public void OnVerified()
            {
                if (id_onVerified == IntPtr.Zero)
                    id_onVerified = JNIEnv.GetMethodID(class_ref, "onVerified", "()V");
                JNIEnv.CallVoidMethod(Handle, id_onVerified);
            }
        }

        /// <summary>
        /// Wraps the Java Options object that the Init and ProtectionInit overloads accept. Its
        /// setters call Java instance methods that return an Options, so calls can be chained
        /// before the object is passed to Init.
        /// </summary>
        [Register("io/adjoe/sdk/Adjoe$Options", DoNotGenerateAcw = true)]
        public sealed class Options : Java.Lang.Object
        {
            private static readonly JniPeerMembers _members = new XAPeerMembers("io/adjoe/sdk/Adjoe$Options", typeof(Adjoe.Options));

            internal static IntPtr class_ref
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            public override JniPeerMembers JniPeerMembers
            {
                get { return _members; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override IntPtr ThresholdClass
            {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            [DebuggerBrowsable(DebuggerBrowsableState.Never)]
            [EditorBrowsable(EditorBrowsableState.Never)]
            protected override Type ThresholdType
            {
                get { return _members.ManagedPeerType; }
            }

            internal Options(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
            {
            }

            /// <summary>
            /// Public constructor that creates the Java object through its no-argument constructor,
            /// "()V".
            /// </summary>
            [Register(".ctor", "()V", "")]
            public unsafe Options() : base(IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
            {
                // If a handle is already attached, the Java object exists and must not be created
                // a second time.
                if (Handle != IntPtr.Zero)
                    return;

                // StartCreateInstance returns a reference to the new Java object, passing
                // GetType() so the created object matches this managed type.
                var __r = _members.InstanceMethods.StartCreateInstance("()V", GetType(), null);
                // SetHandle binds the reference to this wrapper and takes over the local
                // reference. It must run before FinishCreateInstance, which works on this
                // already-bound instance.
                SetHandle(__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance("()V", this, null);
            }

            /// <summary>
            /// Each setter returns the Options the Java method returns, wrapped with
            /// TransferLocalRef. This makes chains like new Options().SetUserId(id).SetParams(p)
            /// possible without extra variables.
            /// </summary>
            [Register("setApplicationProcessName", "(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetApplicationProcessName(string p0)
            {
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    // InvokeAbstractObjectMethod calls the instance method through virtual
                    // dispatch on this object's Java handle.
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setApplicationProcessName.(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                    return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Takes one of the CampaignType wrappers, and a null one is sent as Java null. The
            /// enum wrapper is kept alive until the call returns.
            /// </summary>
            [Register("setCampaignType", "(Lio/adjoe/sdk/Adjoe$CampaignType;)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetCampaignType(Adjoe.CampaignType p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setCampaignType.(Lio/adjoe/sdk/Adjoe$CampaignType;)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                    return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Passes an AdjoeExtensions object through its Handle and keeps it alive during the
            /// call.
            /// </summary>
            [Register("setExtensions", "(Lio/adjoe/sdk/AdjoeExtensions;)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetExtensions(AdjoeExtensions p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setExtensions.(Lio/adjoe/sdk/AdjoeExtensions;)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                    return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Accepts the same AdjoeParams type that many static wrappers take directly as an
            /// argument.
            /// </summary>
            [Register("setParams", "(Lio/adjoe/sdk/AdjoeParams;)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetParams(AdjoeParams p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setParams.(Lio/adjoe/sdk/AdjoeParams;)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                    return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Marked Obsolete. It needs no try/finally, because a bool argument creates no
            /// reference to delete and no peer to keep alive.
            /// </summary>
            [Obsolete("deprecated")]
            [Register("setTOSAccepted", "(Z)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetTOSAccepted(bool p0)
            {
                JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                __args[0] = new JniArgumentValue(p0);
                var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setTOSAccepted.(Z)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
            }

            /// <summary>
            /// Copies the string into a Java String, calls the setter and deletes the string in the
            /// finally block.
            /// </summary>
            [Register("setUserId", "(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetUserId(string p0)
            {
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setUserId.(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                    return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }

            /// <summary>
            /// Passes an AdjoeUserProfile object, the same type accepted by one SetProfile
            /// overload.
            /// </summary>
            [Register("setUserProfile", "(Lio/adjoe/sdk/AdjoeUserProfile;)Lio/adjoe/sdk/Adjoe$Options;", "")]
            public unsafe Adjoe.Options SetUserProfile(AdjoeUserProfile p0)
            {
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(p0 == null ? IntPtr.Zero : p0.Handle);
                    var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod("setUserProfile.(Lio/adjoe/sdk/AdjoeUserProfile;)Lio/adjoe/sdk/Adjoe$Options;", this, __args);
                    return Java.Lang.Object.GetObject<Adjoe.Options>(__rm.Handle, JniHandleOwnership.TransferLocalRef);
                }
                finally
                {
                    GC.KeepAlive(p0);
                }
            }

            /// <summary>
            /// Forwards one string to the Java instance method "w" with the descriptor
            /// "(Ljava/lang/String;)V" and returns nothing. Unlike the other setters, it gives back
            /// no Options, so it cannot be chained.
            /// </summary>
            [Register("w", "(Ljava/lang/String;)V", "")]
            public unsafe void W(string p0)
            {
                IntPtr native_p0 = JNIEnv.NewString(p0);
                try
                {
                    JniArgumentValue* __args = stackalloc JniArgumentValue[1];
                    __args[0] = new JniArgumentValue(native_p0);
                    // Uses the void form of the abstract-invoke call, because this Java method has
                    // no return value to wrap.
                    _members.InstanceMethods.InvokeAbstractVoidMethod("w.(Ljava/lang/String;)V", this, __args);
                }
                finally
                {
                    JNIEnv.DeleteLocalRef(native_p0);
                }
            }
        }
    }
}
