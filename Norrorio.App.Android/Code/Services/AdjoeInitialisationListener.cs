/*
 * Callback passed to Adjoe.Init; both the error and the finished notifications are ignored, so the
 * outcome of initialisation is never reported.
 */
using System;

using IO.Adjoe.Sdk;

using Java.Lang;

using Plugin.CurrentActivity;


namespace Norrorio.App.Droid.Code.Services
{
    public class AdjoeInitialisationListener : Java.Lang.Object, IAdjoeInitialisationListener
    {
        public void OnInitialisationError(Java.Lang.Exception p0)
        {

        }

        public void OnInitialisationFinished()
        {

        }
    }
}
