// Stand-in for Unity Ads (UnityEngine.Advertisements): ready once initialized; a shown ad answers
// its callback on the next frame with Finished, or with the result a test asks for. No ad is shown.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed,
        Skipped,
        Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback { get; set; }
    }

    public static class Advertisement
    {
        private static bool initialized;

        /// <summary>
        /// What the next ads answer; a test may set Skipped or Failed.
        /// </summary>
        public static ShowResult NextResult { get; set; } = ShowResult.Finished;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady(string placementId) => initialized;

        public static void Show(string placementId, ShowOptions options)
        {
            var result = NextResult;
            EngineHost.posted.Enqueue(() => options.resultCallback?.Invoke(result));
        }
    }
}
