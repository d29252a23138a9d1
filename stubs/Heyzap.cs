// Stand-in for the Heyzap ad mediation SDK, which is not on these machines. Once started, its
// network fills every fetched tag and "default"; a shown ad is printed and reported to the
// display listener as a shown ad reports itself. No ad service is reached.
using System;
using System.Collections.Generic;

namespace Heyzap
{
    public class HZShowOptions
    {
        public string Tag = "default";
    }

    public class HZIncentivizedShowOptions : HZShowOptions { }

    public class HZBannerShowOptions
    {
        public string Position;
    }

    public static class HeyzapAds
    {
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            started = true;
            Console.WriteLine("Heyzap started: " + publisherId);
        }

        public static void SetGdprConsent(bool consent) => Console.WriteLine("Heyzap GDPR consent: " + consent);

        public static void ShowMediationTestSuite() => Console.WriteLine("Heyzap mediation test suite");
    }

    public class HZAd<T>
    {
        static readonly HashSet<string> fetched = new HashSet<string> { "default" };
        // What SetDisplayListener was given: (ad state, ad tag).
        public static Action<string, string> listener;

        public static void Fetch(string tag) => fetched.Add(tag);

        public static bool IsAvailable(string tag = "default") => HeyzapAds.started && fetched.Contains(tag);

        public static void Show() => ShowWithOptions(new HZShowOptions());

        public static void ShowWithOptions(HZShowOptions options)
        {
            Console.WriteLine(typeof(T).Name + " shown: " + options.Tag);
            var states = new List<string> { "show", "audio_starting", "audio_finished", "hide" };
            if (typeof(T) == typeof(HZIncentivizedAd)) states.Insert(3, "incentivized_result_complete");
            states.ForEach(state => listener?.Invoke(state, options.Tag));
        }

        public static void SetDisplayListener(Action<string, string> displayListener) => listener = displayListener;
    }

    public class HZInterstitialAd : HZAd<HZInterstitialAd> { }

    public class HZVideoAd : HZAd<HZVideoAd> { }

    public class HZIncentivizedAd : HZAd<HZIncentivizedAd> { }

    public static class HZBannerAd
    {
        public static void ShowWithOptions(HZBannerShowOptions options) => Console.WriteLine("HZBannerAd shown: " + options.Position);

        public static void Hide() => Console.WriteLine("HZBannerAd hidden");

        public static void Destroy() => Console.WriteLine("HZBannerAd destroyed");
    }
}
