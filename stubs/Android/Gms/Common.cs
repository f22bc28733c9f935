// Stand-in for Google Play services: Common (availability), Tasks (results of GMS calls) and Extensions (await of a GMS Task).
using System;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Runtime;
using StandIn;

namespace Android.Gms.Common
{
	public static class ConnectionResult
	{
		public const int Success = 0;
		public const int ServiceMissing = 1;
	}

	public partial class GoogleApiAvailability : Java.Lang.Object
	{
		public static GoogleApiAvailability Instance { get; } = new GoogleApiAvailability ();

		public int IsGooglePlayServicesAvailable (Context context)
			=> Phone.PlayServicesAvailable ? ConnectionResult.Success : ConnectionResult.ServiceMissing;

		public bool IsUserResolvableError (int errorCode) => errorCode == ConnectionResult.ServiceMissing;

		public string GetErrorString (int errorCode) => errorCode switch {
			ConnectionResult.Success => "SUCCESS",
			ConnectionResult.ServiceMissing => "SERVICE_MISSING",
			_ => "UNKNOWN_ERROR_CODE(" + errorCode + ")",
		};
	}
}

namespace Android.Gms.Tasks
{
	public interface IOnCompleteListener : IJavaObject
	{
		void OnComplete (Task task);
	}

	/// <summary>A finished GMS task: succeeded with Result, or failed with Exception. Listeners run on the main thread.</summary>
	public partial class Task : Java.Lang.Object
	{
		Task (Java.Lang.Object result, Java.Lang.Exception exception)
		{
			Result = result;
			Exception = exception;
		}

		public static Task FromResult (Java.Lang.Object result) => new Task (result, null);
		public static Task FromException (Java.Lang.Exception exception) => new Task (null, exception);

		public bool IsSuccessful => Exception == null;
		public Java.Lang.Object Result { get; }
		public Java.Lang.Exception Exception { get; }

		/// <summary>
		/// Tasks here are finished when created, so the listener is always posted to the main
		/// thread at once; a real GMS task may still be pending and calls it on completion.
		/// </summary>
		public Task AddOnCompleteListener (IOnCompleteListener listener)
		{
			Phone.Post (() => listener.OnComplete (this));
			return this;
		}
	}
}

namespace Android.Gms.Extensions
{
	public static class TasksExtensions
	{
		public static TaskAwaiter<Java.Lang.Object> GetAwaiter (this Android.Gms.Tasks.Task task)
			=> (task.IsSuccessful
				? System.Threading.Tasks.Task.FromResult (task.Result)
				: System.Threading.Tasks.Task.FromException<Java.Lang.Object> (task.Exception)).GetAwaiter ();
	}
}
