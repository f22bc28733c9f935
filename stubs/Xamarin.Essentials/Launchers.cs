// Stands in for Xamarin.Essentials Browser and Share: a headless phone opens
// nothing, so each request is recorded in a public list and printed to the console.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public static class Browser
    {
        public static List<string> Opened { get; } = new List<string>();

        public static Task OpenAsync(string uri)
        {
            Opened.Add(uri);
            Console.Out.WriteLine("[browser] " + uri);
            return Task.CompletedTask;
        }

        public static Task OpenAsync(Uri uri) => OpenAsync(uri.ToString());
    }

    public class ShareTextRequest
    {
        public string Title { get; set; }

        public string Text { get; set; }

        public string Uri { get; set; }
    }

    public static class Share
    {
        public static List<ShareTextRequest> Requests { get; } = new List<ShareTextRequest>();

        public static Task RequestAsync(ShareTextRequest request)
        {
            Requests.Add(request);
            Console.Out.WriteLine("[share] " + string.Join(" ", new[] { request.Title, request.Text, request.Uri }).Trim());
            return Task.CompletedTask;
        }
    }
}
