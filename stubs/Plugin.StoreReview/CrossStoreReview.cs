// Stands in for Plugin.StoreReview (CrossStoreReview.Current): there is no store on a headless
// phone, so each request is recorded in CrossStoreReview.Requests and printed.
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Plugin.StoreReview
{
    public interface IStoreReview
    {
        Task RequestReview(bool testMode);
    }

    public static class CrossStoreReview
    {
        public static IStoreReview Current { get; } = new RecordedStoreReview();

        /// <summary>"review" for each in-app review.</summary>
        public static List<string> Requests { get; } = new List<string>();

        private class RecordedStoreReview : IStoreReview
        {
            public Task RequestReview(bool testMode)
            {
                Record("review");
                return Task.CompletedTask;
            }

            private static void Record(string request)
            {
                Requests.Add(request);
                Console.Out.WriteLine("[store] " + request);
            }
        }
    }
}
