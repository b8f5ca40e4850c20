// Stand-in for the ad packages (UnityEngine.Monetization and UnityEngine.Advertisements). There is
// no ad service: no placement is ever ready, so nothing shows, unless a test's own call makes one
// ready with the result that its Show reports.
using System.Collections.Generic;

namespace UnityEngine.Monetization
{
    public enum ShowResult { Finished, Skipped, Failed }
    public delegate void ShowAdFinishCallback(ShowResult result);

    public class PlacementContent { }

    public class ShowAdPlacementContent : PlacementContent
    {
        internal string placementId;
        internal ShowResult result;
        public void Show() => Show(null);
        public void Show(ShowAdFinishCallback callback)
        {
            Monetization.ready.Remove(placementId);
            Monetization.shown.Add(placementId);
            callback?.Invoke(result);
        }
    }

    public static class Monetization
    {
        internal static readonly Dictionary<string, ShowResult> ready = new();
        /// <summary>The placements shown so far, in order.</summary>
        public static readonly List<string> shown = new();

        public static void Initialize(string gameId, bool testMode) { }
        public static bool IsReady(string placementId) => ready.ContainsKey(placementId);
        public static PlacementContent GetPlacementContent(string placementId)
            => ready.TryGetValue(placementId, out var r) ? new ShowAdPlacementContent { placementId = placementId, result = r } : null;

        /// <summary>Test call: makes one ad of the placement ready; its Show reports the result.</summary>
        public static void MakeReady(string placementId, ShowResult result) => ready[placementId] = result;
        internal static void Reset() { ready.Clear(); shown.Clear(); }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Initialize(string gameId, bool testMode) { }
        /// <summary>No banner is ever ready.</summary>
        public static bool IsReady(string placementId) => false;

        public static class Banner
        {
            public static void Show(string placementId) { }
        }
    }
}
