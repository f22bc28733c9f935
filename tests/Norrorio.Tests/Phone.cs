using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Threading;
using Norrorio.Api;
using Xamarin.Forms.Platform.Android;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace Norrorio.Tests
{
    /// <summary>
    /// Drives the app as a person would: the API replacement runs in this process at the app's
    /// APIUrl, each Start is a fresh start of the app through the host, and the screen's elements
    /// are found by their text.
    /// </summary>
    public static class Phone
    {
        /// <summary>The API replacement of these tests, on a free port of this machine.</summary>
        public static readonly string ApiUrl;

        static Phone()
        {
            var Listener = new TcpListener(IPAddress.Loopback, 0);
            Listener.Start();
            ApiUrl = "http://127.0.0.1:" + ((IPEndPoint)Listener.LocalEndpoint).Port + "/";
            Listener.Stop();
            Environment.SetEnvironmentVariable("NORRORIO_APIURL", ApiUrl);
            // A local: reading the static field from the API's thread would wait for this constructor to end.
            var Urls = ApiUrl.TrimEnd('/');
            new Thread(() => typeof(Store).Assembly.EntryPoint.Invoke(null, new object[] { new[] { "--urls", Urls } })) { IsBackground = true }.Start();
            using var Client = new HttpClient();
            for (int i = 0; i < 100; i++)
            {
                try { Client.GetAsync(ApiUrl + "partner/1/surveys").Wait(); return; }
                catch (AggregateException) { Thread.Sleep(100); }
            }
        }

        /// <summary>A phone on which the app was never used: no saved login, no preferences.</summary>
        public static void NewPhone()
        {
            Environment.SetEnvironmentVariable("NORRORIO_DATA", Path.Combine(Path.GetTempPath(), "norrorio-tests", Guid.NewGuid().ToString()));
        }

        public static string Start()
        {
            Norrorio.Host.Program.Start();
            return Screen.Show();
        }

        public static int Find(string Text)
        {
            return Screen.Elements.First(e => e.Text.Contains(Text)).Number;
        }

        public static string Run(string Command) => Screen.Run(Command);

        public static string Tap(string Text) => Run("tap " + Find(Text));

        /// <summary>
        /// Taps the element with the text (the first after the element reading After, when given),
        /// else the nearest tappable element around it: the frame, row or tile it sits in.
        /// </summary>
        public static string TapAround(string Text, string After = null)
        {
            var Items = Screen.Elements.ToList();
            var Start = After == null ? 0 : Items.FindIndex(e => e.Text == After);
            var Index = Items.FindIndex(Start, e => e.Text.Contains(Text));
            return Run("tap " + Items.Take(Index + 1).Last(e => e.Tappable && (e == Items[Index] || e.Depth < Items[Index].Depth)).Number);
        }

        public static string Type(string Placeholder, string Text) => Run("type " + Find(Placeholder) + " " + Text);

        public static int Requests(string Path)
        {
            lock (Store.Requests)
                return Store.Requests.Count(r => r.Contains(Path));
        }

        public static string LogIn(string EMail, string Password = "Secret123!")
        {
            NewPhone();
            Start();
            Tap("Log in (Email)");
            Type("\"Email\"", EMail);
            Type("\"Password\"", Password);
            return Tap("Frame");
        }
    }
}
