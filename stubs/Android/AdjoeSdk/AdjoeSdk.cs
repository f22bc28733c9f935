// Stand-in for the Java side of the adjoe ad SDK (io.adjoe.sdk, the jar behind the 003 binding): the classes the app's
// AdService calls, registered with the JNI stand-in. It keeps the initialised flag and what init got, calls the
// app's listener back, and hands out the offerwall intent naming the SDK's activity.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Android.Content;

namespace StandIn
{
	public static class AdjoeSdk
	{
		public const string OfferwallActivity = "io.adjoe.sdk.AdjoeActivity";

		/// <summary>Set by init; a new app process would start with false (tests may set it back).</summary>
		public static bool Initialized { get; set; }

		/// <summary>How often init reached the SDK.</summary>
		public static int Inits { get; set; }

		/// <summary>What the last init got: the SDK hash, the options' user id and process name, the profile.</summary>
		public static string Hash { get; private set; }
		public static string UserId { get; private set; }
		public static string ProcessName { get; private set; }
		public static string Gender { get; private set; }
		public static DateTime? BirthDate { get; private set; }

		static JavaInstance male, female, unknown;

		static JavaInstance GenderConstant (ref JavaInstance constant, string name)
		{
			if (constant == null) {
				constant = JavaClasses.New ("io/adjoe/sdk/AdjoeGender");
				constant.Fields ["name"] = name;
			}
			return constant;
		}

		[ModuleInitializer]
		internal static void Register ()
		{
			JavaClasses.Register ("io/adjoe/sdk/AdjoeGender").Extends ("java/lang/Enum")
				.Field ("MALE.Lio/adjoe/sdk/AdjoeGender;", () => GenderConstant (ref male, "MALE"))
				.Field ("FEMALE.Lio/adjoe/sdk/AdjoeGender;", () => GenderConstant (ref female, "FEMALE"))
				.Field ("UNKNOWN.Lio/adjoe/sdk/AdjoeGender;", () => GenderConstant (ref unknown, "UNKNOWN"));

			JavaClasses.Register ("io/adjoe/sdk/AdjoeUserProfile")
				.Constructor ("(Lio/adjoe/sdk/AdjoeGender;Ljava/util/Date;)V", (self, args) => {
					self.Fields ["gender"] = args [0];
					self.Fields ["birthday"] = args [1];
				});

			JavaClasses.Register ("io/adjoe/sdk/Adjoe$Options")
				.Constructor ("()V", (self, args) => { })
				.Method ("setUserProfile.(Lio/adjoe/sdk/AdjoeUserProfile;)Lio/adjoe/sdk/Adjoe$Options;", (self, args) => Set (self, "profile", args [0]))
				.Method ("setApplicationProcessName.(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$Options;", (self, args) => Set (self, "processName", args [0]))
				.Method ("setUserId.(Ljava/lang/String;)Lio/adjoe/sdk/Adjoe$Options;", (self, args) => Set (self, "userId", args [0]));

			JavaClasses.Register ("io/adjoe/sdk/Adjoe")
				.Static ("isInitialized.()Z", args => Initialized)
				.Static ("init.(Landroid/content/Context;Ljava/lang/String;Lio/adjoe/sdk/Adjoe$Options;Lio/adjoe/sdk/AdjoeInitialisationListener;)V", args => {
					Init ((string) args [1], (JavaInstance) args [2], args [3]);
					return null;
				})
				.Static ("getOfferwallIntent.(Landroid/content/Context;)Landroid/content/Intent;", args => Initialized
					? new Intent ().SetClassName (Phone.PackageName, OfferwallActivity)
					: throw new Java.Lang.Exception ("AdjoeNotInitializedException: the SDK is not initialised"));
		}

		static object Set (object options, string field, object value)
		{
			((JavaInstance) options).Fields [field] = value;
			return options;
		}

		static void Init (string hash, JavaInstance options, object listener)
		{
			var profile = options?.Fields.GetValueOrDefault ("profile") as JavaInstance;
			Hash = hash;
			UserId = options?.Fields.GetValueOrDefault ("userId") as string;
			ProcessName = options?.Fields.GetValueOrDefault ("processName") as string;
			Gender = (profile?.Fields.GetValueOrDefault ("gender") as JavaInstance)?.Fields ["name"] as string;
			BirthDate = (profile?.Fields.GetValueOrDefault ("birthday") as Java.Util.Date)?.Value;
			Initialized = true;
			Inits++;
			Phone.Show ($"[adjoe] init {Hash}: user {UserId}, {Gender}, born {BirthDate:yyyy-MM-dd}, process {ProcessName}");
			if (listener != null) {
				JavaClasses.Call (listener, "onInitialisationFinished", "()V");
				Phone.Show ("[adjoe] onInitialisationFinished called back on " + listener.GetType ().Name);
			}
		}
	}
}
