/*
 * Process-level Application subclass whose OnCreate runs the Community Toolkit initialisation
 * once, before any activity starts.
 */
using System;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Xamarin.Essentials;
using Application = Android.App.Application;
using Object = Java.Lang.Object;
using Xamarin.CommunityToolkit.Initializer;

namespace Norrorio.App
{
	[Application]
	public class MainApplication : Application
	{
		/// <summary>
		/// Xamarin.Android needs this handle constructor to build the managed peer for the Java
		/// object.
		/// </summary>
		public MainApplication(IntPtr handle, JniHandleOwnership transer)
		  : base(handle, transer)
		{
		}

		public override void OnCreate()
		{
			base.OnCreate();
			new XCTInitCaller().CallInit();
		}
	}
}
