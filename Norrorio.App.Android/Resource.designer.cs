#pragma warning disable 1591

namespace Norrorio.App.Droid
{
	// Aapt-generated file, responsible for organizing embedded resource files
	public partial class Resource
	{
		static Resource()
		{
			global::Android.Runtime.ResourceIdManager.UpdateIdValues();
		}
	}
}
