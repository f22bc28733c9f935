// Stand-in for Android.Content.Res (Configuration, Orientation) and the Android.Content.PM enums.
namespace Android.Content.Res
{
	public enum Orientation
	{
		Portrait = 1,
	}

	public partial class Configuration : Java.Lang.Object
	{
		/// <summary>
		/// Starts at Portrait in this stub, whereas a new Android Configuration starts undefined.
		/// </summary>
		public Orientation Orientation { get; set; } = Orientation.Portrait;
	}
}

namespace Android.Content.PM
{
	[System.Flags]
	public enum ConfigChanges
	{
		Orientation = 0x80,
		ScreenSize = 0x400,
	}

	public enum LaunchMode
	{
		SingleTop = 1,
	}

	public enum Permission
	{
		Denied = -1,
		Granted = 0,
	}
}
