// Stand-in for the manifest attributes of Mono.Android ([Activity], [Application], [Service], [BroadcastReceiver], [IntentFilter], [MetaData]).
// The device commands read them by reflection, as the manifest would route intents.
using System;
using Android.Content.PM;

namespace Android.App
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ActivityAttribute : Attribute
	{
		public string Label { get; set; }
		public string Theme { get; set; }
		public ConfigChanges ConfigurationChanges { get; set; }
		public bool Exported { get; set; }
		public bool NoHistory { get; set; }
		public LaunchMode LaunchMode { get; set; }
	}

	/// <summary>
	/// In this stub the attribute carries no properties, unlike Mono.Android's, which takes
	/// settings such as Label, Icon and Theme.
	/// </summary>
	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = false, Inherited = false)]
	public sealed class ApplicationAttribute : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class ServiceAttribute : Attribute
	{
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class IntentFilterAttribute : Attribute
	{
		public IntentFilterAttribute (string [] actions) => Actions = actions;
		public string [] Actions { get; }
		public string [] Categories { get; set; }
		public string DataScheme { get; set; }
	}

	[AttributeUsage (AttributeTargets.Class | AttributeTargets.Assembly, AllowMultiple = true, Inherited = false)]
	public sealed class MetaDataAttribute : Attribute
	{
		public MetaDataAttribute (string name) => Name = name;
		public string Name { get; }
		public string Resource { get; set; }
	}
}

namespace Android.Content
{
	[AttributeUsage (AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class BroadcastReceiverAttribute : Attribute
	{
		public string Label { get; set; }
		public bool Enabled { get; set; }
		public bool Exported { get; set; }
	}
}
