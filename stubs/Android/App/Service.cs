// Stand-in for Android.App.Service and IntentService: started by StandIn.DeviceCommands as Android would start them.
using System;
using Android.Content;

namespace Android.App
{
	public partial class Service : ContextWrapper
	{
		public Service ()
		{
		}
	}

	public abstract partial class IntentService : Service
	{
		protected IntentService (string name) => Name = name;

		public string Name { get; }

		protected abstract void OnHandleIntent (Intent intent);

		/// <summary>What Android does with an intent sent to this service (on its worker thread).</summary>
		public void PerformHandleIntent (Intent intent) => OnHandleIntent (intent);
	}
}
