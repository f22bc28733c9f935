/*
 * Thin wrapper that runs XCT.Init; MainApplication calls it once during process startup.
 */
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Widget;
using Android.OS;


using Xamarin.CommunityToolkit.Helpers;

namespace Xamarin.CommunityToolkit.Initializer
{
    internal sealed class XCTInitCaller
    {
        public void CallInit()
		{
			XCT.Init();
		}
    }
}
